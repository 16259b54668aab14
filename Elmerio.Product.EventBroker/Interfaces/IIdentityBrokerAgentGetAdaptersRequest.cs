namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks an Identity Broker agent for its adapters.
    /// </summary>
    [RequestName("IdentityBrokerAgentGetAdaptersRequest")]
    public interface IIdentityBrokerAgentGetAdaptersRequest
    {
    }
}
