/*
 * Lifecycle states of one operation; Stopped is the zero default.
 */
namespace Elmerio.Product.EventBroker
{
    public enum OperationState
    {
        Stopped = 0,
        Running = 1,
        Queued = 2,
        Waiting = 3,
        Finished = 4
    }
}
