namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Implementation of the engine status class.
    /// </summary>
    public class OperationEngineStatus : IOperationEngineStatus, IEngineStatus, IEngineState
    {
        /// <summary>
        /// Constructs the object. 
        /// </summary>
        /// <param name="operationEngine">An instance of IOperationEngine</param>
        public OperationEngineStatus(IOperationEngine operationEngine)
        {
            // Rejects null here so failures surface at construction, not on first property read.
            if (operationEngine == null)
            { throw new System.ArgumentNullException("operationEngine"); }
            _OperationEngine = operationEngine;
        }

        /// <summary>
        /// Gets the change id of the engine status.
        /// </summary>
        public System.Guid ChangeId { get { return ((IEngineStatus)_OperationEngine).ChangeId; } }

        /// <summary>
        /// Casts the engine to IEngineState on every read, so the engine must implement that
        /// interface too or each read throws InvalidCastException.
        /// </summary>
        public EngineState State { get { return ((IEngineState)_OperationEngine).State; } }

        /// <summary>
        /// Reads pass straight through to this engine, so values reflect its current state rather
        /// than a snapshot.
        /// </summary>
        private readonly IOperationEngine _OperationEngine;
    }
}
