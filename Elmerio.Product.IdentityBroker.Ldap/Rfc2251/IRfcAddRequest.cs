using System.Collections.Generic;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Add request.</summary>
    public interface IRfcAddRequest : IRfcRequest
    {
        /// <summary>The attributes, keyed by name ignoring case.</summary>
        IDictionary<string, IEnumerable<byte[]>> AttributesDictionary { get; }
    }
}
