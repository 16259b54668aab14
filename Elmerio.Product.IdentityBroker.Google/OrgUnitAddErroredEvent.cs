using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a OrgUnit Add Errored Event.
  /// </summary>
  [Serializable]
  public class OrgUnitAddErroredEvent : GoogleAgentTaskErroredEventBase
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="branding">The branding to use.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="error">The error associated with this event.</param>
    /// <param name="duration">The duration of the task.</param>
    /// <param name="entities">The entities being updated.</param>
    /// <param name="schema">The schema to use.</param>
    public OrgUnitAddErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId, error, duration)
    {
      // Both arguments are required to render the org units' keys in the message.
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
    /// Shows the same affected-item text as the completed event, along with the error's message and
    /// the duration.
    /// </summary>
    protected override string GetErrorLogEntryMessage()
    {
      string message = AffectedString(_Entities, e => (e.GetMultiKeyValue(_Schema.SchemaKey)).ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitAddErroredEventTemplate, message, Error.Message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitAddErroredTitle;
    }
    #endregion
  }
}
