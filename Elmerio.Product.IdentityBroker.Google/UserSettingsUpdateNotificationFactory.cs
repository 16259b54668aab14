/*
 * Builds the started, completed and errored notifications for a user settings update task from
 * pairs of a user entity and its UserSettingsChange, and describes the task through
 * GetServiceProcessDetail. Every message reports only the number of pairs. The completed message
 * adds the duration, and the errored message adds the error message and duration. Neither the
 * entity nor the change content reaches the text.
 */
using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Factory for updating user settings.
  /// </summary>
  public class UserSettingsUpdateNotificationFactory : ITaskNotificationFactory
  {
    private readonly Tuple<IConnectorEntity, UserSettingsChange>[] _Users;

    /// <summary>
    /// Construct using users.
    /// </summary>
    /// <param name="users">User to process.</param>
    public UserSettingsUpdateNotificationFactory(Tuple<IConnectorEntity, UserSettingsChange>[] users)
    {
      // Null is rejected, so every event gets an array; with an empty one, all three messages
      // report zero users.
      if (users == null) throw new ArgumentNullException("users");

      _Users = users;
    }

    public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
    {
      return new UserSettingsUpdateStartedEvent(branding, taskId, _Users);
    }

    public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
    {
      return new UserSettingsUpdateCompletedEvent(branding, taskId, duration, _Users);
    }

    public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
    {
      return new UserSettingsUpdateErroredEvent(branding, taskId, error, duration, _Users);
    }

    /// <summary>
    /// Get service process details for the work this factory represents.
    /// </summary>
    /// <returns>Details.</returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // ProcessId is a fresh Guid per call, not the task id passed to the message methods.
      return new ServiceProcessDetail
             {
               Title = GoogleCommunicatorNotificationResources.UserSettingsUpdateTitle,
               Description = GoogleCommunicatorNotificationResources.UserSettingsUpdateDescription,
               ProcessId = Guid.NewGuid()
             };
    }
  }
}
