using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a OrgUnit Add Started Event.
  /// </summary>
  [Serializable]
  public class OrgUnitAddStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance
    /// </summary>
    /// <param name="branding">The branding to use.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="entities">The entities being updated.</param>
    /// <param name="schema">The schema to use.</param>
    public OrgUnitAddStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId)
    {
      // The schema is required even though this message does not use it, matching the other org
      // unit add events.
      if (entities == null)
        throw new ArgumentNullException("entities");

      if (schema == null)
        throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
    }
    #endregion

    #region Overrides of LogEntryBase
    /// <summary>
    /// Only the number of org units is reported at start.
    /// </summary>
    protected override string GetLogEntryMessage()
    {
      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitAddStartedEventTemplate, _Entities.Length);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitAddStartedTitle;
    }
    #endregion
  }
}
