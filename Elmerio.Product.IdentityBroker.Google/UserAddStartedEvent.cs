using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a new user process has started.
  /// </summary>
  [Serializable]
  public class UserAddStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
  {
    /// <summary>
    /// Only the array length reaches the started message; the schema is held but not used by it.
    /// </summary>
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;

    public UserAddStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId)
    {
      // The schema must be non-null here even though this event's message does not read it.
      if (entities == null) throw new ArgumentNullException("entities");
      if (schema == null) throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetLogEntryMessage()
    {
      // An empty array yields a count of zero.
      return string.Format(GoogleCommunicatorNotificationResources.UserAddStartedEventTemplate, _Entities.Length);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserAddStartedTitle;
    }
  }
}
