/*
 * Builds the started, completed and errored notifications for a user add task from the users and
 * schema given at construction, and describes the task through GetServiceProcessDetail. The
 * started message reports only how many users there are. The completed and errored messages pass
 * the entities to AffectedString, taking each one's text from its key under the schema's
 * SchemaKey.
 */
using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// User add factory.
  /// </summary>
  public class UserAddNotificationFactory : ITaskNotificationFactory
  {
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;

    /// <summary>
    /// Construct using users.
    /// </summary>
    /// <param name="entities">Users to process.</param>
    /// <param name="schema">Entity being processed.</param>
    public UserAddNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema)
    {
      // Entities and schema are checked before use, so each event receives both non-null; an empty
      // array is accepted.
      _Entities = entities ?? throw new ArgumentNullException("entities");
      _Schema = schema ?? throw new ArgumentNullException("schema");
    }

    public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
    {
      return new UserAddStartedEvent(branding, taskId, _Entities, _Schema);
    }

    public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
    {
      return new UserAddCompletedEvent(branding, taskId, duration, _Entities, _Schema);
    }

    public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
    {
      return new UserAddErroredEvent(branding, taskId, error, duration, _Entities, _Schema);
    }

    /// <summary>
    /// Get service process details for the work this factory represents.
    /// </summary>
    /// <returns>Details.</returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // ProcessId is a fresh Guid on every call.
      return new ServiceProcessDetail
             {
               Title = GoogleCommunicatorNotificationResources.UserAddTitle,
               Description = GoogleCommunicatorNotificationResources.UserAddDescription,
               ProcessId = Guid.NewGuid()
             };
    }
  }
}
