using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Update Started Event.
  /// </summary>
  [Serializable]
  public class GroupUpdateStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    private readonly int? _MatchingEntities;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance
    /// </summary>
    /// <param name="branding">The branding to use.</param>
    /// <param name="taskId">The task id associated with this event.</param>
    /// <param name="entities">The entities being updated.</param>
    /// <param name="schema">The schema to use.</param>
    /// <param name="matchingEntities">The number of entities in the grouping.</param>
    public GroupUpdateStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
      : base(branding, taskId)
    {
      // The schema is not used in the started message but is still required, keeping the same
      // rules as the other update events.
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
      // The matching count is passed alongside the entity count; when it is not known the async
      // template is used, and its matching total is left empty.
      if(_MatchingEntities.HasValue)
        return string.Format(GoogleCommunicatorNotificationResources.GroupUpdateStartedEventTemplate, _Entities.Length, _MatchingEntities);

      return string.Format(GoogleCommunicatorNotificationResources.GroupUpdateStartedAsyncEventTemplate, _Entities.Length, _MatchingEntities);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupUpdateStartedTitle;
    }
    #endregion
  }
}
