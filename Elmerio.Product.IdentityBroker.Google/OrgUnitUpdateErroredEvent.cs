using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating an org unit update process has error'ed.
  /// </summary>
  [Serializable]
  public class OrgUnitUpdateErroredEvent : GoogleAgentTaskErroredEventBase
  {
    /// <summary>
    /// Stored for the message; the count of matching entities decides which template is used.
    /// </summary>
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    /// <summary>
    /// Null means the matching total is unknown and the async template is used.
    /// </summary>
    private readonly int? _MatchingEntities;

    /// <summary>
    /// Initializes a new instance of the <see cref="OrgUnitUpdateErroredEvent" /> class.
    /// </summary>
    /// <param name="branding">An instance of IElmerioBranding containing branding information for the task.</param>
    /// <param name="taskId">The taskId.</param>
    /// <param name="error">The error that stopped execution.</param>
    /// <param name="duration">The duration so far.</param>
    /// <param name="entities">Entities affected</param>
    /// <param name="schema">Entity being affected</param>
    /// <param name="matchingEntities">How many entities match the selection criteria</param>
    public OrgUnitUpdateErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration,
      IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
      : base(branding, taskId, error, duration)
    {
      if (entities == null) throw new ArgumentNullException("entities");
      if (schema == null) throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
      _MatchingEntities = matchingEntities;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetErrorLogEntryMessage()
    {
      // With a known matching count the message gives a bare count, the error text, the matching
      // total and the duration, instead of listing keys.
      if (_MatchingEntities != null)
        return string.Format(GoogleCommunicatorNotificationResources.OrgUnitUpdateErroredEventTemplate,
                             _Entities.Length, Error.Message, _MatchingEntities, Duration);

      // Only reached when the matching count is null; up to five entity keys are listed, read
      // through the schema's key.
      var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey)
                                                 .ToString(), 5);

      // Takes three arguments, the affected list, the error message and the duration, one fewer
      // than the template above.
      return string.Format(GoogleCommunicatorNotificationResources.OrgUnitUpdateErroredAsyncEventTemplate,
                           affected, Error.Message, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.OrgUnitUpdateErroredTitle;
    }
  }
}
