using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Update Errored Event.
  /// </summary>
  [Serializable]
  public class GroupUpdateErroredEvent : GoogleAgentTaskErroredEventBase
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    private readonly int? _MatchingEntities;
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
    /// <param name="matchingEntities">The number of entities in the system.</param>
    public GroupUpdateErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
      : base(branding, taskId, error, duration)
    {
      // Both arguments are refused as null because the async branch needs them to render keys.
      if (entities == null)
        throw new ArgumentNullException("entities");

      if (schema == null)
        throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
      _MatchingEntities = matchingEntities;
    }
    #endregion

    #region Overrides of LogEntryBase
    protected override string GetErrorLogEntryMessage()
    {
      // With a matching count the message shows the number of entities and the matching count
      // rather than listing keys; the format arguments are in the order count, error, matching
      // count, duration.
      if (_MatchingEntities.HasValue)
        return string.Format(GoogleCommunicatorNotificationResources.GroupUpdateErroredEventTemplate, _Entities.Length, Error.Message, _MatchingEntities, Duration);

      // Without a matching count, the groups are listed by key, or counted from five onwards, and
      // the async template is used.
      string message = AffectedString(_Entities, e => (e.GetMultiKeyValue(_Schema.SchemaKey)).ToString(), 5);

      return string.Format(GoogleCommunicatorNotificationResources.GroupUpdateErroredAsyncEventTemplate, message, Error.Message, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupUpdateErroredTitle;
    }
    #endregion
  }
}
