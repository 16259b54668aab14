using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Event representing the start of an org unit update process
  /// </summary>
  [Serializable]
  public class OrgUnitUpdateStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    /// <summary>
    /// Decides which started template is used, and is the second argument of both.
    /// </summary>
    private readonly int? _MatchingEntities;

    public OrgUnitUpdateStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
      : base(branding, taskId)
    {
      if (entities == null) throw new ArgumentNullException("entities");
      if (schema == null) throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
      _MatchingEntities = matchingEntities;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // Both templates receive two arguments, the entity count and the matching total.
      if (_MatchingEntities != null)
        return string.Format(GoogleCommunicatorNotificationResources.OrgUnitUpdateStartedEventTemplate,
                             _Entities.Length, _MatchingEntities);

      // With no matching count the async template is used, and its matching total is left empty.
      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitUpdateStartedAsyncEventTemplate, _Entities.Length, _MatchingEntities);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitUpdateStartedTitle;
    }
  }
}
