using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The live status of the Event Broker service, read from its operation engine on every access.
    /// </summary>
    public class EventService : IEventServiceStatus
    {
        /// <summary>
        /// The operation engine whose status is read.
        /// </summary>
        private readonly IOperationEngine _OperationEngine;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventService"/> class.
        /// </summary>
        /// <param name="operationEngine">The operation engine whose status is read.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="operationEngine"/> is null.</exception>
        public EventService(IOperationEngine operationEngine)
        {
            if (operationEngine == null)
            {
                throw new ArgumentNullException("operationEngine");
            }

            _OperationEngine = operationEngine;
        }

        /// <summary>
        /// Gets the state and change id of the operation engine.
        /// </summary>
        public IOperationEngineStatus OperationEngineStatus
        {
            get { return new OperationEngineStatus(_OperationEngine); }
        }

        /// <summary>
        /// Gets the status of each operation list, keyed by operation list id.
        /// </summary>
        public IDictionary<Guid, IOperationListStatus> OperationListStatuses
        {
            get { return _OperationEngine.GetOperationListStatuses(); }
        }
    }
}
