using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user setting update process has error'ed.
  /// </summary>
  [Serializable]
  public class UserSettingsUpdateErroredEvent : GoogleAgentTaskErroredEventBase
  {
    /// <summary>
    /// Pairs of user and change; only their number is used in the message.
    /// </summary>
    private readonly Tuple<IConnectorEntity, UserSettingsChange>[] _Users;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserSettingsUpdateErroredEvent" /> class.
    /// </summary>
    /// <param name="branding">An instance of IElmerioBranding containing branding information for the task.</param>
    /// <param name="taskId">The taskId.</param>
    /// <param name="error">The error that stopped execution.</param>
    /// <param name="duration">The duration so far.</param>
    /// <param name="users">Users which will be updated.</param>
    public UserSettingsUpdateErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, Tuple<IConnectorEntity, UserSettingsChange>[] users)
      : base(branding, taskId, error, duration)
    {
      // Null is rejected so the error message can always read Length.
      if (users == null) throw new ArgumentNullException("users");

      _Users = users;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetErrorLogEntryMessage()
    {
      // Arguments in order: number of users, error text, duration.
      return string.Format(GoogleCommunicatorNotificationResources.UserSettingsUpdateErroredEventTemplate, _Users.Length, Error.Message, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserSettingsUpdateErroredTitle;
    }
  }
}
