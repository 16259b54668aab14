using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating an org unit update process has completed.
  /// </summary>
  [Serializable]
  public class OrgUnitUpdateCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    /// <summary>
    /// The schema's key is used to read each entity's identifier for the affected list.
    /// </summary>
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    /// <summary>
    /// A null count selects the async template; a value selects the other one, though the count
    /// itself is not passed to the template.
    /// </summary>
    private readonly int? _MatchingEntities;

    public OrgUnitUpdateCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
      : base(branding, taskId, duration)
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
      // Both templates receive the same two arguments, the affected list and the duration.
      var template = _MatchingEntities != null
                     ? GoogleCommunicatorNotificationResources.OrgUnitUpdateCompletedEventTemplate
                     : GoogleCommunicatorNotificationResources.OrgUnitUpdateCompletedAsyncEventTemplate;

      // AffectedString is given a limit of 5, so at most five identifiers appear, with 12 entities
      // only the first five are written out.
      var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString(), 5);

      return string.Format(template, affected, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitUpdateCompletedTitle;
    }
  }
}
