using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user purge process has compeleted.
  /// </summary>
  [Serializable]
  public class UserDeleteCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    /// <summary>
    /// Keys are listed directly in the message through their ToString.
    /// </summary>
    private readonly MultiKeyValue<GroupedNameValueCollectionKey>[] _Keys;

    public UserDeleteCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, MultiKeyValue<GroupedNameValueCollectionKey>[] keys)
      : base(branding, taskId, duration)
    {
      // Rejected up front because the message enumerates the keys.
      if (keys == null) throw new ArgumentNullException("keys");

      _Keys = keys;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // Up to five keys are written; with two keys both appear.
      var affected = AffectedString(_Keys, e => e.ToString(), 5);

      // Arguments in order: affected list, duration.
      return string.Format(GoogleCommunicatorNotificationResources.UserDeleteCompletedEventTemplate, affected, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserDeleteCompletedTitle;
    }
  }
}
