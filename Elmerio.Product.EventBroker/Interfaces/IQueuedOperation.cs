namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A named job that can be queued through the management endpoint.
    /// </summary>
    public interface IQueuedOperation : INamed
    {
    }
}
