/*
 * Action chosen through SuccessAction and FailureAction: run the next operation, run a child, or
 * stop.
 */
namespace Elmerio.Product.EventBroker
{
    public enum OperationAction
    {
        RunNext,
        RunChild,
        Stop,
    }
}
