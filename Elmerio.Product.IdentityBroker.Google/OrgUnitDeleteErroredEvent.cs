using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;
using MultiKeyValue = ZenmeDor.MultiKeyValue<ZenmeDor.GroupedNameValueCollectionKey>;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a OrgUnit Delete Errored Event.
  /// </summary>
  [Serializable]
  public class OrgUnitDeleteErroredEvent : GoogleAgentTaskErroredEventBase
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
    public OrgUnitDeleteErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, MultiKeyValue[] keys)
      : base(branding, taskId, error, duration)
    {
      // A null key array would fail only during logging, so it is refused at construction.
      if (keys == null)
        throw new ArgumentNullException("keys");

      _Keys = keys;
    }
    #endregion

    #region Overrides of LogEntryBase
    /// <summary>
    /// Lists the keys, or their count from five onwards, with the error's message and the duration.
    /// </summary>
    protected override string GetErrorLogEntryMessage()
    {
      string message = AffectedString(_Keys, e => e.ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitDeleteErroredEventTemplate, message, Error.Message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitDeleteErroredTitle;
    }
    #endregion
  }
}
