using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a Group Add Started Event.
  /// </summary>
  [Serializable]
  public class GroupAddStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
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
    public GroupAddStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId)
    {
      // Both arguments are checked even though the message needs only the count, keeping the same
      // rules as the other group add events.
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
    /// Only the number of groups is reported at start; the schema is kept but not used in this
    /// message.
    /// </summary>
    protected override string GetLogEntryMessage()
    {
      return string.Format(GoogleCommunicatorNotificationResources.GroupAddStartedEventTemplate, _Entities.Length);
    }

    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.GroupAddStartedTitle;
    }
    #endregion
  }
}
