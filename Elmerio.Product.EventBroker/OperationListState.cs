/*
 * Running state of an operation list: stopped by default, or running.
 */
namespace Elmerio.Product.EventBroker
{
    public enum OperationListState
    {
        Stopped = 0,
        Running = 1
    }
}
