using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a OrgUnit Add Completed Event
  /// </summary>
  [Serializable]
  public class OrgUnitAddCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="branding">The branding.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="duration">The duration of the task.</param>
    /// <param name="entities">The entity being updated.</param>
    /// <param name="schema">The schema to use.</param>
    public OrgUnitAddCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId, duration)
    {
      // Both are checked now because they are first used when the message is rendered.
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
    /// Added org units are listed by their schema key when fewer than five, otherwise counted,
    /// followed by the duration.
    /// </summary>
    protected override string GetLogEntryMessage()
    {
      string message = AffectedString(_Entities, e => (e.GetMultiKeyValue(_Schema.SchemaKey)).ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitAddCompletedEventTemplate, message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitAddCompletedTitle;
    }
    #endregion
  }
}
