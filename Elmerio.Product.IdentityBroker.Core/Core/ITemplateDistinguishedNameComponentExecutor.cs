using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>One component of a DN template.</summary>
    public interface ITemplateDistinguishedNameComponentExecutor<in TEntity, out TKey>
    {
        /// <summary>The fields the component is made of.</summary>
        IEnumerable<TKey> GetKey();
    }
}
