using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An entity with a known id.</summary>
    public interface IKnownEntityBase<TKey, TEntity>
    {
        /// <summary>The id.</summary>
        Guid EntityId { get; }
    }
}
