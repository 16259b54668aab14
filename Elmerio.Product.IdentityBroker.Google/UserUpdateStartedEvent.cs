/*
 * Builds the log text that announces a user update, from the entity array, schema and optional
 * count passed in. The constructor requires every argument except the count to be non-null. The
 * number of entities is passed to either template, and which template is used depends on whether a
 * count was given.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;
    using ZenmeDor.Notification;
    using Elmerio.Product.IdentityBroker.Notifiers;

    [Serializable]
    public class UserUpdateStartedEvent : GoogleAgentTaskEventBase, IStartedEvent
    {
        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        private readonly int? _Count;

        public UserUpdateStartedEvent(
            IElmerioBranding branding, 
            Guid taskId, 
            IConnectorEntity[] entities, 
            IEntitySchema schema,
            int? count)
            : base(branding, taskId)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
            _Count = count;
        }

        protected override string GetLogEntryMessage()
        {
            // With a count, it is logged beside the entity number. With no count, the async
            // template is used, and its count is left empty.
            return _Count == null
                ? string.Format(
                    GoogleCommunicatorNotificationResources.UserUpdateStartedAsyncEventTemplate,
                    _Entities.Length,
                    _Count)
                : string.Format(
                    GoogleCommunicatorNotificationResources.UserUpdateStartedEventTemplate, 
                    _Entities.Length,
                    _Count);
        }

        /// <summary>
        /// The log source is a fixed title from the resources, the same for every started event.
        /// </summary>
        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.UserUpdateStartedTitle;
        }
    }
}
