using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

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
