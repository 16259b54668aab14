/*
 * Declares the data a runOperationList queued job carries: one Guid Id.
 */
namespace Elmerio.Product.EventBroker
{
    using System;

    [QueuedJob("runOperationList")]
    public interface IRunOperationListJobInformation
    {
        Guid Id { get; }
    }
}
