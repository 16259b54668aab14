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
    /// Decides only how many arguments the started template receives.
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
      // Both branches use the same template; with a matching count it receives two arguments, the
      // entity count and the matching total.
      if (_MatchingEntities != null)
        return string.Format(GoogleCommunicatorNotificationResources.OrgUnitUpdateStartedEventTemplate,
                             _Entities.Length, _MatchingEntities);

      // With no matching count only the entity count is passed, so the template must not refer to
      // a second placeholder in this case.
      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitUpdateStartedEventTemplate, _Entities.Length);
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
