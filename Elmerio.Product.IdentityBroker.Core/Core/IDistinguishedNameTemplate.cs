using System.Collections.Generic;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Builds an entity's DN from its values.</summary>
    public interface IDistinguishedNameTemplate
    {
        /// <summary>The template components, leaf first.</summary>
        IEnumerable<ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey>> Components { get; }

        /// <summary>The DN of the entity.</summary>
        IDistinguishedName DistinguishedName(IAdapterEntity entity);
    }
}
