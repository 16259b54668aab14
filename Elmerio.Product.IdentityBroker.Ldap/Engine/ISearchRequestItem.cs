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
    /// <summary>One result of a search.</summary>
    public interface ISearchRequestItem
    {
        /// <summary>The entry to send.</summary>
        IRfcSearchResultEntry GetLDAPMessageFromItem();
    }
}
