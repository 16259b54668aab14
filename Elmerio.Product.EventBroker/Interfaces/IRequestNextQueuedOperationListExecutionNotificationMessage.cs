using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks for the next queued operation list to be run.
    /// </summary>
    public interface IRequestNextQueuedOperationListExecutionNotificationMessage : INotificationMessage
    {
    }
}
