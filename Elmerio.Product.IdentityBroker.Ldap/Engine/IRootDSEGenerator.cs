using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Builds the root DSE entry.</summary>
    public interface IRootDSEGenerator : IDisposable
    {
        /// <summary>The entry with the requested attributes.</summary>
        IRfcSearchResultEntry BuildRootDseEntry(HashSet<string> attributes);
    }
}
