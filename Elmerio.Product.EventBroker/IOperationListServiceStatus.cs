/*
 * Contract giving an operation list's running state and change identifier.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListServiceStatus
    {
        OperationListState State { get; }

        Guid ChangeId { get; }
    }
}
