using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The fields that together make up a key.</summary>
    public class MultiKey<TKey> : IMultiKey<TKey>
    {
        private readonly TKey[] _Keys;

        /// <summary>Creates the key from its fields.</summary>
        public MultiKey(IEnumerable<TKey> keys)
        {
            if (keys == null) throw new ArgumentNullException("keys");
            _Keys = keys.ToArray();
        }

        /// <inheritdoc />
        public IEnumerable<TKey> Keys
        {
            get { return _Keys; }
        }
    }
}
