/*
 * Empty marker message: its type alone routes it to the handler for the next queued operation
 * list.
 */
namespace Elmerio.Product.EventBroker
{
    public class RequestNextQueuedOperationListExecutionNotificationMessage : IRequestNextQueuedOperationListExecutionNotificationMessage
    {
    }
}
