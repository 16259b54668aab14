/*
 * Pairs the containers and entities found at one exact DN.
 */
using System.Collections.Generic;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>The containers and entities at one DN.</summary>
    public class BaseLevelResult : IBaseLevelResult
    {
        /// <summary>Creates the result.</summary>
        public BaseLevelResult(IEnumerable<IContainerMetadata> containers, IEnumerable<IAdapterEntity> entities)
        {
            // The sequences are stored as given; InMemoryAdapter passes lists already copied under
            // its lock.
            Containers = containers;
            Entities = entities;
        }

        /// <inheritdoc />
        public IEnumerable<IContainerMetadata> Containers { get; private set; }
        /// <inheritdoc />
        public IEnumerable<IAdapterEntity> Entities { get; private set; }
    }
}
