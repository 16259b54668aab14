using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user purge process has started.
  /// </summary>
  [Serializable]
  public class UserDeleteStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    /// <summary>
    /// Only the count of keys reaches the started message.
    /// </summary>
    private readonly MultiKeyValue<GroupedNameValueCollectionKey>[] _Keys;

    public UserDeleteStartedEvent(IElmerioBranding branding, Guid taskId, MultiKeyValue<GroupedNameValueCollectionKey>[] keys)
      : base(branding, taskId)
    {
      // Required because the message reads Length.
      if (keys == null) throw new ArgumentNullException("keys");

      _Keys = keys;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // An empty array gives a count of zero.
      return string.Format(GoogleCommunicatorNotificationResources.UserDeleteStartedEventTemplate, _Keys.Length);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserDeleteStartedTitle;
    }
  }
}
