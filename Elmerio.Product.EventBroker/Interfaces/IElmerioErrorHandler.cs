namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Marks the error handler that turns Elmerio exceptions into faults.
    /// </summary>
    public interface IElmerioErrorHandler
    {
    }
}
