using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An entity with a known id.</summary>
    public interface IKnownEntityBase<TKey, TEntity>
    {
        /// <summary>The id.</summary>
        Guid EntityId { get; }
    }
}
