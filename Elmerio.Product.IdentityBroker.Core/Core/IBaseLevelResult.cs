namespace Elmerio.IdentityBroker.Entity.Interfaces
{
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>The containers and entities at one DN.</summary>
    public interface IBaseLevelResult
    {
        /// <summary>Containers at the DN.</summary>
        IEnumerable<IContainerMetadata> Containers { get; }

        /// <summary>Entities at the DN.</summary>
        IEnumerable<IAdapterEntity> Entities { get; }
    }
}
