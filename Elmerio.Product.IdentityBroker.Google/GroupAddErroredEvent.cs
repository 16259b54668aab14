using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Add Errored Event.
  /// </summary>
  [Serializable]
  public class GroupAddErroredEvent : GoogleAgentTaskErroredEventBase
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
    public GroupAddErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId, error, duration)
    {
      // Entities and schema are both needed later to render each group's key, so nulls are refused
      // here rather than during logging.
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
    /// The errored message carries the same affected-item text as the completed one, plus the
    /// error's message and the duration.
    /// </summary>
    protected override string GetErrorLogEntryMessage()
    {
      string message = AffectedString(_Entities, e => (e.GetMultiKeyValue(_Schema.SchemaKey)).ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.GroupAddErroredEventTemplate, message, Error.Message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupAddErroredTitle;
    }
    #endregion
  }
}
