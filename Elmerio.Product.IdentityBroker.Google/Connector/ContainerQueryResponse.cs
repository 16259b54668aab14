namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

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
