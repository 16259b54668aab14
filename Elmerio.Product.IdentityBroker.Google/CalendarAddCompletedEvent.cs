using System;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// GoogleCalendarAddCompleted Event
    /// </summary>
    [Serializable]
    public class CalendarAddCompletedEvent : GoogleAgentTaskCompletedEventBase
    {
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

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarAddCompletedEvent"/> class.
        /// </summary>
        /// <param name="branding">The branding.</param>
        /// <param name="taskId">The task id.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <exception cref="System.ArgumentNullException">
        /// entities
        /// or
        /// schema
        /// </exception>
        public CalendarAddCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
            : base(
             branding,
             taskId,
             duration
            )
        {
            if (entities == null) { throw new ArgumentNullException("entities"); }
            if (schema == null) { throw new ArgumentNullException("schema"); }

            _Entities = entities;
            _Schema = schema;
        }

        #region Overrides of NotificationMessageLogEntryBase

        /// <summary>
        /// Lists the anchor key of each entity in the batch, using the schema's key, followed by
        /// the elapsed time.
        /// </summary>
        protected override string GetLogEntryMessage()
        {

            // Every entity must yield a key for the schema key; a null key result would throw here
            // while the message is built.
            var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());

            return String.Format(
                Notifiers.GoogleCommunicatorNotificationResources.CalendarAddCompletedEventTemplate,
                affected,
                Duration
                );

        }

        /// <summary>
        /// The source title marks this as the calendar add completed notice.
        /// </summary>
        protected override string GetLogEntrySource()
        {
            return Notifiers.GoogleCommunicatorNotificationResources.CalendarAddCompletedTitle;
        }

        #endregion

    }
}
