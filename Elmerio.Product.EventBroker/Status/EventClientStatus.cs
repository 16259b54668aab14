using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The status of the Event Broker service as read back by a client from the management endpoint.
    /// </summary>
    public class EventClientStatus : IEventClientStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventClientStatus"/> class.
        /// </summary>
        /// <param name="operationEngineStatus">The state and change id of the operation engine.</param>
        /// <param name="operationListStatuses">The status of each operation list, keyed by operation list id.</param>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        public EventClientStatus(IOperationEngineStatus operationEngineStatus, IDictionary<Guid, IOperationListStatus> operationListStatuses)
        {
            if (operationEngineStatus == null)
            {
                throw new ArgumentNullException("operationEngineStatus");
            }

            if (operationListStatuses == null)
            {
                throw new ArgumentNullException("operationListStatuses");
            }

            OperationEngineStatus = operationEngineStatus;
            OperationListStatuses = operationListStatuses;
        }

        /// <summary>
        /// Gets the state and change id of the operation engine.
        /// </summary>
        public IOperationEngineStatus OperationEngineStatus { get; private set; }

        /// <summary>
        /// Gets the status of each operation list, keyed by operation list id.
        /// </summary>
        public IDictionary<Guid, IOperationListStatus> OperationListStatuses { get; private set; }
    }
}
