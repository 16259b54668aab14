using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user settings update process has started.
  /// </summary>
  [Serializable]
  public class UserSettingsUpdateStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    /// <summary>
    /// Only the number of pairs reaches the started message.
    /// </summary>
    private readonly Tuple<IConnectorEntity, UserSettingsChange>[] _Users;

    public UserSettingsUpdateStartedEvent(IElmerioBranding branding, Guid taskId, Tuple<IConnectorEntity, UserSettingsChange>[] users)
      : base(branding, taskId)
    {
      // Required because the message reads Length.
      if (users == null) throw new ArgumentNullException("users");

      _Users = users;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // An empty array gives a count of zero.
      return string.Format(GoogleCommunicatorNotificationResources.UserSettingsUpdateStartedEventTemplate, _Users.Length);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserSettingsUpdateStartedTitle;
    }
  }
}
