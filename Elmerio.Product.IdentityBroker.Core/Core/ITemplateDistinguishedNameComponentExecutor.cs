using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>One component of a DN template.</summary>
    public interface ITemplateDistinguishedNameComponentExecutor<in TEntity, out TKey>
    {
        /// <summary>The fields the component is made of.</summary>
        IEnumerable<TKey> GetKey();
    }
}
