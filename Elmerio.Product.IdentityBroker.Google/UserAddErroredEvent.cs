using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// A notification indicating a user add process has error'ed.
  /// </summary>
  [Serializable]
  public class UserAddErroredEvent : GoogleAgentTaskErroredEventBase
  {
    /// <summary>
    /// Listed by key in the error message, up to five of them.
    /// </summary>
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserAddErroredEvent" /> class.
    /// </summary>
    /// <param name="branding">An instance of IElmerioBranding containing branding information for the task.</param>
    /// <param name="taskId">The taskId.</param>
    /// <param name="error">The error that stopped execution.</param>
    /// <param name="duration">The duration so far.</param>
    /// <param name="entities">Entities affected</param>
    /// <param name="schema">Entity being affected</param>
    public UserAddErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
      : base(branding, taskId, error, duration)
    {
      // Null checks keep GetErrorLogEntryMessage from failing while reporting another error.
      if (entities == null) throw new ArgumentNullException("entities");
      if (schema == null) throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
    }

    /// <summary>Gets the log entry message.</summary>
    /// <returns>The log entry message.</returns>
    protected override string GetErrorLogEntryMessage()
    {
      // Each entity's identifier comes from the schema key; AffectedString is given a limit of
      // five.
      var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString(), 5);

      // Template arguments in order: affected list, error message text, duration.
      return string.Format(GoogleCommunicatorNotificationResources.UserAddErroredEventTemplate, affected, Error.Message, Duration);
    }

    /// <summary>
    /// Gets the title of the source log entry.
    /// </summary>
    /// <returns>The Log entry title.</returns>
    protected override string GetLogEntrySource()
    {
      return GoogleCommunicatorNotificationResources.UserAddErroredTitle;
    }
  }
}
