using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating an org unit delete process has started.
  /// </summary>
  [Serializable]
  public class OrgUnitDeleteStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    /// <summary>
    /// Only the length of this array reaches the message; the key values themselves are not listed.
    /// </summary>
    private readonly MultiKeyValue<GroupedNameValueCollectionKey>[] _Keys;

    public OrgUnitDeleteStartedEvent(IElmerioBranding branding, Guid taskId, MultiKeyValue<GroupedNameValueCollectionKey>[] keys)
      : base(branding, taskId)
    {
      // Rejected up front because the log message reads Length and would otherwise throw when
      // formatted.
      if (keys == null) throw new ArgumentNullException("keys");

      _Keys = keys;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // The template receives one argument, the number of keys; an empty array gives a count of
      // zero.
      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitDeleteStartedEventTemplate, _Keys.Length);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitDeleteStartedTitle;
    }
  }
}
