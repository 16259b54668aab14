using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user purge process has error'ed.
  /// </summary>
  [Serializable]
  public class UserDeleteErroredEvent : GoogleAgentTaskErroredEventBase
  {
    /// <summary>
    /// Listed, up to five, in the error message.
    /// </summary>
    private readonly MultiKeyValue<GroupedNameValueCollectionKey>[] _Keys;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserDeleteErroredEvent" /> class.
    /// </summary>
    /// <param name="branding">An instance of IElmerioBranding containing branding information for the task.</param>
    /// <param name="taskId">The taskId.</param>
    /// <param name="error">The error that stopped execution.</param>
    /// <param name="duration">The duration so far.</param>
    /// <param name="keys">Entities keys.</param>
    public UserDeleteErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, MultiKeyValue<GroupedNameValueCollectionKey>[] keys)
      : base(branding, taskId, error, duration)
    {
      // Null is rejected so formatting the error message does not throw a second exception.
      if (keys == null) throw new ArgumentNullException("keys");

      _Keys = keys;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetErrorLogEntryMessage()
    {
      // Keys are used directly through ToString; no schema is needed for deletes.
      var affected = AffectedString(_Keys, e => e.ToString(), 5);

      // Arguments in order: affected list, error text, duration.
      return string.Format(GoogleCommunicatorNotificationResources.UserDeleteErroredEventTemplate, affected, Error.Message, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserDeleteErroredTitle;
    }
  }
}
