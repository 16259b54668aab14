using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;
using MultiKeyValue = ZenmeDor.MultiKeyValue<ZenmeDor.GroupedNameValueCollectionKey>;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Delete Completed Event.
  /// </summary>
  [Serializable]
  public class GroupDeleteCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    #region Fields
    private readonly MultiKeyValue[] _Keys;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="branding">The branding associated with this event.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="duration">The duration of the task.</param>
    /// <param name="keys">The keys being deleted.</param>
    public GroupDeleteCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, MultiKeyValue[] keys)
      : base(branding, taskId, duration)
    {
      // A null key array would fail only when the message is rendered, so it is refused at
      // construction.
      if (keys == null)
        throw new ArgumentNullException("keys");

      _Keys = keys;
    }
    #endregion

    #region Overrides of LogEntryBase
    /// <summary>
    /// Deleted groups are identified by their key text directly, since no entities or schema exist
    /// for a delete; five or more keys show only the count.
    /// </summary>
    protected override string GetLogEntryMessage()
    {
      string message = AffectedString(_Keys, e => e.ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.GroupDeleteCompletedEventTemplate, message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupDeleteCompletedTitle;
    }
    #endregion
  }
}
