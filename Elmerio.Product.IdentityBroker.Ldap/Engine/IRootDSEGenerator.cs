using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Builds the root DSE entry.</summary>
    public interface IRootDSEGenerator : IDisposable
    {
        /// <summary>The entry with the requested attributes.</summary>
        IRfcSearchResultEntry BuildRootDseEntry(HashSet<string> attributes);
    }
}
