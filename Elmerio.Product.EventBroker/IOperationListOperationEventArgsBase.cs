using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Adds the id of the operation the event is about.
    /// </summary>
    public interface IOperationListOperationEventArgsBase : IOperationListEventArgsBase
    {
        Guid OperationId { get; }
    }
}
