/*
 * Builds the started, completed and errored notifications for an org unit delete task from one
 * array of keys given at construction, and describes the task through GetServiceProcessDetail. The
 * same array reference goes to every event, so each message reflects what the array holds when it
 * is formatted. The started message reports only the key count.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Factory for deleting org units.
  /// </summary>
  public class OrgUnitDeleteNotificationFactory : ITaskNotificationFactory
  {
    private readonly MultiKeyValue<GroupedNameValueCollectionKey>[] _Keys;

    public OrgUnitDeleteNotificationFactory(MultiKeyValue<GroupedNameValueCollectionKey>[] keys)
    {
      // Null is rejected here, so the events built below always receive an array, which may be
      // empty.
      if (keys == null) throw new ArgumentNullException("keys");

      _Keys = keys;
    }

    public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
    {
      return new OrgUnitDeleteStartedEvent(branding, taskId, _Keys);
    }

    public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
    {
      return new OrgUnitDeleteCompletedEvent(branding, taskId, duration, _Keys);
    }

    public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
    {
      return new OrgUnitDeleteErroredEvent(branding, taskId, error, duration, _Keys);
    }

    /// <summary>
    /// Get service process details for the work this factory represents.
    /// </summary>
    /// <returns>Details.</returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // A new ProcessId is generated on each call, so two calls return details with different ids.
      return new ServiceProcessDetail
             {
               Title = GoogleCommunicatorNotificationResources.OrgUnitDeleteTitle,
               Description = GoogleCommunicatorNotificationResources.OrgUnitDeleteDescription,
               ProcessId = Guid.NewGuid()
             };
    }
  }
}
