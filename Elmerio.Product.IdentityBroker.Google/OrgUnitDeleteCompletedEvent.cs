using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;
using MultiKeyValue = ZenmeDor.MultiKeyValue<ZenmeDor.GroupedNameValueCollectionKey>;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a OrgUnit Delete Completed Event.
  /// </summary>
  [Serializable]
  public class OrgUnitDeleteCompletedEvent : GoogleAgentTaskCompletedEventBase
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
    public OrgUnitDeleteCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, MultiKeyValue[] keys)
      : base(branding, taskId, duration)
    {
      // Refused now because the keys are first used when the message is rendered.
      if (keys == null)
        throw new ArgumentNullException("keys");

      _Keys = keys;
    }
    #endregion

    #region Overrides of LogEntryBase
    /// <summary>
    /// Keys are rendered as their own text; once there are five or more, only the count is shown.
    /// </summary>
    protected override string GetLogEntryMessage()
    {
      string message = AffectedString(_Keys, e => e.ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitDeleteCompletedEventTemplate, message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitDeleteCompletedTitle;
    }
    #endregion
  }
}
