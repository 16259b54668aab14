using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;
using MultiKeyValue = ZenmeDor.MultiKeyValue<ZenmeDor.GroupedNameValueCollectionKey>;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Delete Errored Event.
  /// </summary>
  [Serializable]
  public class GroupDeleteErroredEvent : GoogleAgentTaskErroredEventBase
  {
    #region Fields
    private readonly MultiKeyValue[] _Keys;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="branding">The branding to use.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="error">The error associated with this event.</param>
    /// <param name="duration">The duration of the task.</param>
    /// <param name="keys">The keys being deleted.</param>
    public GroupDeleteErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, MultiKeyValue[] keys)
      : base(branding, taskId, error, duration)
    {
      // Keys are required because every errored message renders them.
      if (keys == null)
        throw new ArgumentNullException("keys");

      _Keys = keys;
    }
    #endregion

    #region Overrides of LogEntryBase
    /// <summary>
    /// Lists the keys, or their count from five onwards, with the error's message and the task
    /// duration.
    /// </summary>
    protected override string GetErrorLogEntryMessage()
    {
      string message = AffectedString(_Keys, e => e.ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.GroupDeleteErroredEventTemplate, message, Error.Message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupDeleteErroredTitle;
    }
    #endregion
  }
}
