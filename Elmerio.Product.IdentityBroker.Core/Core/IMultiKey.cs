using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The fields that together make up a key.</summary>
    public interface IMultiKey<TKey>
    {
        /// <summary>The fields, in order.</summary>
        IEnumerable<TKey> Keys { get; }
    }
}
