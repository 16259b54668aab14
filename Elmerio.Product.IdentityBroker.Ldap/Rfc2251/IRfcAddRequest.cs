using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Add request.</summary>
    public interface IRfcAddRequest : IRfcRequest
    {
        /// <summary>The attributes, keyed by name ignoring case.</summary>
        IDictionary<string, IEnumerable<byte[]>> AttributesDictionary { get; }
    }
}
