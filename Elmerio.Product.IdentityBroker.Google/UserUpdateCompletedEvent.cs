using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user update process has completed.
  /// </summary>
  [Serializable]
  public class UserUpdateCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    /// <summary>
    /// Identifiers are read from each entity through the schema key.
    /// </summary>
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    /// <summary>
    /// Null selects the async template; otherwise the other template, with the count itself not
    /// passed to it.
    /// </summary>
    private readonly int? _MatchingEntities;

    public UserUpdateCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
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
      // Both templates receive the affected list and the duration.
      var template = _MatchingEntities != null
                     ? GoogleCommunicatorNotificationResources.UserUpdateCompletedEventTemplate
                     : GoogleCommunicatorNotificationResources.UserUpdateCompletedAsyncEventTemplate;

      // At most five identifiers are written; with 8 users only five appear.
      var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString(), 5);

      return string.Format(template, affected, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserUpdateCompletedTitle;
    }
  }
}
