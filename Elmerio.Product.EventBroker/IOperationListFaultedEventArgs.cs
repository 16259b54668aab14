/*
 * Event data for a faulted operation: the exception and its retry count.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListFaultedEventArgs : IOperationListOperationEventArgsBase
    {
        Exception Exception { get; }
        int RetryCount { get; }
    }
}
