namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Opens the entities of an adapter partition.
    /// </summary>
    public interface IAdapterEntityPartitionUpdatableContextFactory
    {
        /// <summary>Opens the partition the information names.</summary>
        IAdapterEntityPartitionUpdatableContext CreateComponent(AdapterEntityPartitionContextFactoryInformation factoryInformation);
    }
}
