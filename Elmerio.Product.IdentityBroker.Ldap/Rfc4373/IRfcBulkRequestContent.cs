using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>The decoded value of a queued LBURP request.</summary>
    public interface IRfcBulkRequestContent
    {
        /// <summary>The sequence number within the transaction.</summary>
        int SequenceNumber { get; }
    }
}
