/*
 * Contract giving one operation's state and its change identifier.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationStatus
    {
        OperationState State { get; }

        Guid ChangeId { get; }
    }
}
