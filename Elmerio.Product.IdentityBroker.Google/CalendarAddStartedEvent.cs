using System;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Serializable so the notice can be queued or sent between processes.
    /// </summary>
    [Serializable]
    public class CalendarAddStartedEvent : GoogleAgentTaskEventBase, ZenmeDor.Notification.IStartedEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarAddStartedEvent" /> class.
        /// </summary>
        /// <param name="branding"></param>
        /// <param name="taskId">The task id.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <exception cref="System.ArgumentNullException">
        /// entities
        /// or
        /// schema
        /// </exception>
        public CalendarAddStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema)
            : base(
                branding,
                 taskId
            )
        {
            if (entities == null) { throw new ArgumentNullException("entities"); }
            if (schema == null) { throw new ArgumentNullException("schema"); }

            _Entities = entities;
            _Schema = schema;
        }

        /// <summary>
        /// Gets the entities.
        /// </summary>
        /// <value>
        /// The entities.
        /// </value>
        private readonly IConnectorEntity[] _Entities;

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <value>
        /// The schema.
        /// </value>
        private readonly IEntitySchema _Schema;

        #region Overrides of NotificationMessageLogEntryBase

        /// <summary>
        /// Logs only the number of calendars, because a start notice needs no key list. An empty
        /// batch gives a count of zero.
        /// </summary>
        protected override string GetLogEntryMessage()
        {
            return String.Format(
                Notifiers.GoogleCommunicatorNotificationResources.CalendarAddStartedEventTemplate,
                _Entities.Length
                );
        }

        /// <summary>
        /// The source title marks this as the calendar add started notice.
        /// </summary>
        protected override string GetLogEntrySource()
        {
            return Notifiers.GoogleCommunicatorNotificationResources.CalendarAddStartedTitle;
        }

        #endregion
    }
}
