/*
 * Declares the data a toggleScheduler queued job carries: only an Enabled flag, no Id.
 */
namespace Elmerio.Product.EventBroker
{
    [QueuedJob("toggleScheduler")]
    public interface IToggleSchedulerJobInformation
    {
        bool Enabled { get; }
    }
}
