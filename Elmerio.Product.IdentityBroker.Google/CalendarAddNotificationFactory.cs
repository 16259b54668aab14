using System;
using ZenmeDor;
using ZenmeDor.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Notification factory used to create Google
    /// </summary>
    public class CalendarAddNotificationFactory : ITaskNotificationFactory
    {
        /// <summary>
        /// The entities
        /// </summary>
        private readonly IConnectorEntity[] _Entities;

        /// <summary>
        /// The schema
        /// </summary>
        private readonly IEntitySchema _Schema;
       
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarAddNotificationFactory" /> class.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        public CalendarAddNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema)
        {
            // The same entities and schema feed all three events, so one null check here covers
            // every notice in the task.
            if (entities == null) { throw new ArgumentNullException("entities"); }
            if (schema == null) { throw new ArgumentNullException("schema"); }

            _Entities = entities;
            _Schema = schema;
        }

        #region Implementation of IElmerioNotificationMessageFactory<GoogleAgentTaskStarted>

        /// <summary>
        /// The started notice carries only the entity count, while the completed and errored
        /// notices list the keys.
        /// </summary>
        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new CalendarAddStartedEvent(branding, taskId, _Entities, _Schema);
        }

        /// <summary>
        /// Gets the completed message.
        /// </summary>
        /// <param name="branding"></param>
        /// <param name="taskId">The task id.</param>
        /// <param name="duration">The duration.</param>
        /// <returns></returns>
        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new CalendarAddCompletedEvent(branding, taskId, duration, _Entities, _Schema);
        }

        /// <summary>
        /// Gets the errored message.
        /// </summary>
        /// <param name="branding"></param>
        /// <param name="taskId">The task id.</param>
        /// <param name="error">The error.</param>
        /// <param name="duration">The duration.</param>
        /// <returns></returns>
        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new CalendarAddErroredEvent(branding, taskId, error, duration, _Entities, _Schema);
        }

        #endregion

        #region IElmerioNotificationMessageFactis

        /// <summary>
        /// Gets the service process detail.
        /// </summary>
        /// <returns></returns>
        public IServiceProcessDetail GetServiceProcessDetail()
        {
            // A new process id is made on every call, so two calls for the same batch give
            // different ids.
            return new ServiceProcessDetail
            {
                Title = Notifiers.GoogleCommunicatorNotificationResources.CalendarAddTitle,
                Description = Notifiers.GoogleCommunicatorNotificationResources.CalendarAddDescription,
                ProcessId = Guid.NewGuid()
            };
        }

        #endregion
    }
}
