using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user add process has compeleted.
  /// </summary>
  [Serializable]
  public class UserAddCompletedEvent : GoogleAgentTaskCompletedEventBase
  {
    /// <summary>
    /// Entities whose identifiers, read through the schema key, are listed in the completion
    /// message.
    /// </summary>
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;

    /// <summary>
    /// Both arguments are required; the message reads the array and the schema key.
    /// </summary>
    public UserAddCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId, duration)
    {
      if (entities == null) throw new ArgumentNullException("entities");
      if (schema == null) throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // The limit of 5 caps how many user identifiers are written; with 3 users all three appear.
      var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString(), 5);

      // Arguments are the affected list and the duration, in that order.
      return string.Format(GoogleCommunicatorNotificationResources.UserAddCompletedEventTemplate, affected, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserAddCompletedTitle;
    }
  }
}
