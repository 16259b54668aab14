namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Opens the Identity Broker's store of a connector's entities.
    /// </summary>
    public interface IConnectorEntityPartitionContextFactory
    {
        /// <summary>A view of the connector's entities.</summary>
        IConnectorEntityPartitionContext CreateComponent();
    }
}
