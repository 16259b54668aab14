/*
 * Declares the data a deleteOperationList queued job carries: one Guid Id.
 */
namespace Elmerio.Product.EventBroker
{
    using System;

    [QueuedJob("deleteOperationList")]
    public interface IDeleteOperationListJobInformation
    {
        Guid Id { get; }
    }
}
