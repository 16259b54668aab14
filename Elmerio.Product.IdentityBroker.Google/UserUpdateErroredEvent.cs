/*
 * Builds the error log text for a failed user update from the entities, schema and optional count
 * it was given, and takes its source title from resources.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;
    using Elmerio.Product.IdentityBroker.Notifiers;

    [Serializable]
    public class UserUpdateErroredEvent : GoogleAgentTaskErroredEventBase
    {
        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        private readonly int? _Count;

        public UserUpdateErroredEvent(
            IElmerioBranding branding,
            Guid taskId,
            Exception error, 
            TimeSpan duration,
            IConnectorEntity[] entities,
            IEntitySchema schema,
            int? count)
            : base(branding, taskId, error, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
            _Count = count;
        }

        protected override string GetErrorLogEntryMessage()
        {
            // With a count, the template gets the number of entities, the error message, the count
            // and the duration.
            if (_Count != null)
            {
                return string.Format(GoogleCommunicatorNotificationResources.UserUpdateErroredEventTemplate, _Entities.Length, Error.Message, _Count, Duration);
            }

            // Without a count, the message names the entities instead, each by its multi-key value
            // under the schema key, passed through AffectedString with 5 as the last argument. The
            // async template then adds the error message and duration.
            var entityIds = AffectedString(
                _Entities,
                e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString(),
                5);
            return string.Format(GoogleCommunicatorNotificationResources.UserUpdateErroredAsyncEventTemplate, entityIds, Error.Message, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.UserUpdateErroredTitle;
        }
    }
}
