using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;
using MultiKeyValue = ZenmeDor.MultiKeyValue<ZenmeDor.GroupedNameValueCollectionKey>;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Delete Started Event.
  /// </summary>
  [Serializable]
  public class GroupDeleteStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    #region Fields
    private readonly MultiKeyValue[] _Keys;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance
    /// </summary>
    /// <param name="branding">The branding to use.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="keys">The keys being deleted.</param>
    public GroupDeleteStartedEvent(IElmerioBranding branding, Guid taskId, MultiKeyValue[] keys)
      : base(branding, taskId)
    {
      // Checked even though only the count is used, matching the completed and errored delete
      // events.
      if (keys == null)
        throw new ArgumentNullException("keys");

      _Keys = keys;
    }
    #endregion

    #region Overrides of LogEntryBase
    protected override string GetLogEntryMessage()
    {
      // The started message reports only how many keys are to be deleted.
      return string.Format(GoogleCommunicatorNotificationResources.GroupDeleteStartedEventTemplate, _Keys.Length);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupDeleteStartedTitle;
    }
    #endregion
  }
}
