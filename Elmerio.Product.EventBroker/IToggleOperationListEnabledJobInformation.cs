/*
 * Declares the data a toggleOperationListEnabled queued job carries: a Guid Id and an Enabled
 * flag.
 */
namespace Elmerio.Product.EventBroker
{
    using System;

    [QueuedJob("toggleOperationListEnabled")]
    public interface IToggleOperationListEnabledJobInformation
    {
        Guid Id { get; }

        bool Enabled { get; }
    }
}
