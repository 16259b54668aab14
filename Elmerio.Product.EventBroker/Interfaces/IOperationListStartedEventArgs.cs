namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Tells that an operation list started.
    /// </summary>
    public interface IOperationListStartedEventArgs : IOperationListEventArgsBase
    {
    }
}
