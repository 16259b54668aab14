namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Opens the entities of an adapter partition.
    /// </summary>
    public interface IAdapterEntityPartitionUpdatableContextFactory
    {
        /// <summary>Opens the partition the information names.</summary>
        IAdapterEntityPartitionUpdatableContext CreateComponent(AdapterEntityPartitionContextFactoryInformation factoryInformation);
    }
}
