namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The status of the Event Broker service as read by a client of the management endpoint.
    /// </summary>
    public interface IEventClientStatus : IEventServiceStatus
    {
    }
}
