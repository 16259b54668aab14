using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The status of the Event Broker service taken at one moment: the operation engine's state and change id and
    /// the status of each operation list, read once when it is created.
    /// </summary>
    public class EventServiceStatus : IEventServiceStatus
    {
        /// <summary>
        /// The operation engine's status at the moment of creation.
        /// </summary>
        private readonly IOperationEngineStatus _OperationEngineStatus;

        /// <summary>
        /// The operation list statuses at the moment of creation.
        /// </summary>
        private readonly IDictionary<Guid, IOperationListStatus> _OperationListStatuses;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventServiceStatus"/> class from the given status.
        /// </summary>
        /// <param name="eventService">The status to read.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="eventService"/> is null.</exception>
        public EventServiceStatus(IEventServiceStatus eventService)
        {
            if (eventService == null)
            {
                throw new ArgumentNullException("eventService");
            }

            IOperationEngineStatus operationEngineStatus = eventService.OperationEngineStatus;
            _OperationEngineStatus = new OperationEngineClientStatus(operationEngineStatus, operationEngineStatus.State);
            _OperationListStatuses = new Dictionary<Guid, IOperationListStatus>(eventService.OperationListStatuses);
        }

        /// <summary>
        /// Gets the state and change id of the operation engine.
        /// </summary>
        public IOperationEngineStatus OperationEngineStatus
        {
            get { return _OperationEngineStatus; }
        }

        /// <summary>
        /// Gets the status of each operation list, keyed by operation list id.
        /// </summary>
        public IDictionary<Guid, IOperationListStatus> OperationListStatuses
        {
            get { return _OperationListStatuses; }
        }
    }
}
