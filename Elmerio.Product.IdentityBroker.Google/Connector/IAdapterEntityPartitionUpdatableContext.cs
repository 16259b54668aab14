namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Linq;

    /// <summary>
    /// The entities of one Identity Broker adapter partition, open for reading.
    /// </summary>
    public interface IAdapterEntityPartitionUpdatableContext : IDisposable
    {
        /// <summary>The entities of the partition.</summary>
        IQueryable<IAdapterEntity> Entities { get; }
    }
}
