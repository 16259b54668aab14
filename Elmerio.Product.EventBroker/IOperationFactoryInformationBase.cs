/*
 * Extends operation status with a log writer, an agent repository and a stored value collection.
 * It also has setters for the operation state and the change id.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationFactoryInformationBase : IOperationStatus
    {
        ILogWriter LogWriter { get; }
        IAgentRepository AgentRepository { get; }
        IStoredValueCollection StoredValueCollection { get; }
        void SetOperationState(OperationState operationState);
        void SetOperationChangeId(Guid changeId);
    }
}
