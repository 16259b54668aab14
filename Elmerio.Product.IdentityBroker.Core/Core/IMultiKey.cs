using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The fields that together make up a key.</summary>
    public interface IMultiKey<TKey>
    {
        /// <summary>The fields, in order.</summary>
        IEnumerable<TKey> Keys { get; }
    }
}
