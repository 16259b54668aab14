using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The adapters, their containers and their entities.</summary>
    public interface IAdapterRepository : IEnumerable<IOperationalAdapter>
    {
        /// <summary>Every adapter.</summary>
        IEnumerable<IOperationalAdapter> GetAdapters();

        /// <summary>The adapter of a container name, or null.</summary>
        IOperationalAdapter GetAdapter(string containerName);

        /// <summary>The adapter with the id, or null.</summary>
        IOperationalAdapter GetAdapter(Guid adapterId);

        /// <summary>The id of the adapter of a container name, or null.</summary>
        Guid? GetAdapterId(string containerName);

        /// <summary>Every container.</summary>
        IQueryable<IContainerMetadata> ContainerMetadata { get; }

        /// <summary>Every entity of every adapter.</summary>
        IQueryable<IAdapterEntity> GetEntities();
    }
}
