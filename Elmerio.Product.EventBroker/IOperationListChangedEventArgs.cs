/*
 * Event data for one operation of a list, adding that operation's status.
 */
namespace Elmerio.Product.EventBroker
{
    public interface IOperationListChangedEventArgs : IOperationListOperationEventArgsBase
    {
        IOperationStatus OperationStatus { get; }
    }
}
