using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user setting update process has compeleted.
  /// </summary>
  [Serializable]
  public class UserSettingsUpdateCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    /// <summary>
    /// Each pair holds a user and its settings change; only the number of pairs is reported.
    /// </summary>
    private readonly Tuple<IConnectorEntity, UserSettingsChange>[]  _Users;

    public UserSettingsUpdateCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, Tuple<IConnectorEntity, UserSettingsChange>[] users)
      : base(branding, taskId, duration)
    {
      // Null is rejected because the message reads Length.
      if (users == null) throw new ArgumentNullException("users");

      _Users = users;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // Reports a count rather than naming users; arguments are the count and the duration.
      return string.Format(GoogleCommunicatorNotificationResources.UserSettingsUpdateCompletedEventTemplate, _Users.Length, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserSettingsUpdateCompletedTitle;
    }
  }
}
