namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;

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
}
