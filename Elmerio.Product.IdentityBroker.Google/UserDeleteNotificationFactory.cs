/*
 * Builds the started, completed and errored notifications for a user delete task from an array of
 * user keys, and describes the task through GetServiceProcessDetail. The started message formats
 * just the key count. The completed and errored messages hand the keys to AffectedString and use
 * each key's ToString as its text.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Factory for deleting users.
  /// </summary>
  public class UserDeleteNotificationFactory : ITaskNotificationFactory
  {
    private readonly MultiKeyValue<GroupedNameValueCollectionKey>[] _Keys;

    /// <summary>
    /// Construct using users.
    /// </summary>
    /// <param name="keys">User keys to process.</param>
    public UserDeleteNotificationFactory(MultiKeyValue<GroupedNameValueCollectionKey>[] keys)
    {
      // A null array is refused here, as the events would also refuse it; an empty one passes and
      // yields a started count of zero.
      if (keys == null) throw new ArgumentNullException("keys");

      _Keys = keys;
    }

    public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
    {
      return new UserDeleteStartedEvent(branding, taskId, _Keys);
    }

    public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
    {
      return new UserDeleteCompletedEvent(branding, taskId, duration, _Keys);
    }

    public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
    {
      return new UserDeleteErroredEvent(branding, taskId, error, duration, _Keys);
    }

    /// <summary>
    /// Get service process details for the work this factory represents.
    /// </summary>
    /// <returns>Details.</returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // A new ProcessId is made on each call.
      return new ServiceProcessDetail
             {
               Title = GoogleCommunicatorNotificationResources.UserDeleteTitle,
               Description = GoogleCommunicatorNotificationResources.UserDeleteDescription,
               ProcessId = Guid.NewGuid()
             };
    }
  }
}
