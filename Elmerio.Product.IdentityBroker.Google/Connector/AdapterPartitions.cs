namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The entities of one Identity Broker adapter partition, open for reading.
    /// </summary>
    public interface IAdapterEntityPartitionUpdatableContext : IDisposable
    {
        /// <summary>The entities of the partition.</summary>
        IQueryable<IAdapterEntity> Entities { get; }
    }

    /// <summary>
    /// Opens the entities of an adapter partition.
    /// </summary>
    public interface IAdapterEntityPartitionUpdatableContextFactory
    {
        /// <summary>Opens the partition the information names.</summary>
        IAdapterEntityPartitionUpdatableContext CreateComponent(AdapterEntityPartitionContextFactoryInformation factoryInformation);
    }

    /// <summary>
    /// Names the adapter whose partition is opened.
    /// </summary>
    public class AdapterEntityPartitionContextFactoryInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterEntityPartitionContextFactoryInformation"/> class.
        /// </summary>
        public AdapterEntityPartitionContextFactoryInformation(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <summary>The id of the adapter.</summary>
        public Guid AdapterId { get; }
    }

    /// <summary>
    /// A container of adapter entities.
    /// </summary>
    public interface IContainer
    {
    }

    /// <summary>
    /// The containers and entities a query of a partition found.
    /// </summary>
    public interface IContainerQueryResponse
    {
        /// <summary>The containers found.</summary>
        IEnumerable<IContainerMetadata> Containers { get; }

        /// <summary>The entities found.</summary>
        IQueryable<IAdapterEntity> Entities { get; }
    }

    /// <summary>
    /// The containers and entities a query of a partition found.
    /// </summary>
    public class ContainerQueryResponse : IContainerQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerQueryResponse"/> class.
        /// </summary>
        public ContainerQueryResponse(IEnumerable<IContainerMetadata> containers, IQueryable<IAdapterEntity> entities)
        {
            Containers = containers ?? throw new ArgumentNullException("containers");
            Entities = entities ?? throw new ArgumentNullException("entities");
        }

        /// <inheritdoc />
        public IEnumerable<IContainerMetadata> Containers { get; }

        /// <inheritdoc />
        public IQueryable<IAdapterEntity> Entities { get; }
    }
}
