using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The status of the Event Broker service: the operation engine's state and change id, and the status of each operation list.
    /// </summary>
    public interface IEventServiceStatus
    {
        /// <summary>
        /// Gets the operation engine status.
        /// </summary>
        IOperationEngineStatus OperationEngineStatus { get; }

        /// <summary>
        /// Gets the operation list statuses.
        /// </summary>
        IDictionary<Guid, IOperationListStatus> OperationListStatuses { get; }
    }
}
