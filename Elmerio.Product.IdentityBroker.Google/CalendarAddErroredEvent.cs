using System;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// GoogleCalendarAddErrored Event
    /// </summary>
    [Serializable]
    public class CalendarAddErroredEvent : GoogleAgentTaskErroredEventBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarAddErroredEvent" /> class.
        /// </summary>
        /// <param name="branding"></param>
        /// <param name="taskId">The task id.</param>
        /// <param name="error">The error.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <exception cref="System.ArgumentNullException">
        /// entities
        /// or
        /// schema
        /// </exception>
        public CalendarAddErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
            : base(
                branding,
                 taskId,
                 error,
                 duration
            )
        {
            // Both are checked early so that building the message later cannot fail on null.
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
        /// The message holds the affected keys, the error message and the elapsed time, in the
        /// order the template expects.
        /// </summary>
        protected override string GetErrorLogEntryMessage()
        {

            // Keys are read when the message is built, so changes to the entities after the
            // failure show up in the notice.
            var affected = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());

            // Error.Message alone is logged; the inner exception and stack trace are left out.
            return String.Format(
                Notifiers.GoogleCommunicatorNotificationResources.CalendarAddErroredEventTemplate,
                affected,
                Error.Message,
                Duration
                );

        }

        /// <summary>
        /// The source title marks this as the calendar add errored notice.
        /// </summary>
        protected override string GetLogEntrySource()
        {
            return Notifiers.GoogleCommunicatorNotificationResources.CalendarAddErroredTitle;
        }

        #endregion
    }
}
