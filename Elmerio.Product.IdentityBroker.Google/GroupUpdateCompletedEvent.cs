using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Update Completed Event
  /// </summary>
  [Serializable]
  public class GroupUpdateCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    /// <summary>
    /// Null means no matching count is known, which switches the message to its async template.
    /// </summary>
    private readonly int? _MatchingEntities;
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
    /// <param name="matchingEntities">The number of entities in the system.</param>
    public GroupUpdateCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
      : base(branding, taskId, duration)
    {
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
    protected override string GetLogEntryMessage()
    {
      // A known matching count selects the standard template and no count selects the async
      // template; both are given the same arguments, the affected text and the duration.
      string template = _MatchingEntities.HasValue ? GoogleCommunicatorNotificationResources.GroupUpdateCompletedEventTemplate : GoogleCommunicatorNotificationResources.GroupUpdateCompletedAsyncEventTemplate;

      // Fewer than five groups are listed by schema key, otherwise only their count.
      string affected = AffectedString(_Entities, e => (e.GetMultiKeyValue(_Schema.SchemaKey)).ToString(), 5);

      return string.Format(template, affected, Duration);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupUpdateCompletedTitle;
    }
    #endregion
  }
}
