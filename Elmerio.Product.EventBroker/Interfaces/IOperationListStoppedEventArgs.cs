namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Tells that an operation list stopped at an operation.
    /// </summary>
    public interface IOperationListStoppedEventArgs : IOperationListOperationEventArgsBase
    {
    }
}
