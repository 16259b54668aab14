using System.Linq;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The data of one adapter.</summary>
    public interface IAdapterContext
    {
        /// <summary>Its entities.</summary>
        IQueryable<IAdapterEntity> GetEntities();

        /// <summary>The containers and entities directly at a DN.</summary>
        IBaseLevelResult GetEntitiesBaseLevel(string distinguishedName);

        /// <summary>Adds a container.</summary>
        void AddNewContainer(Container container);
    }
}
