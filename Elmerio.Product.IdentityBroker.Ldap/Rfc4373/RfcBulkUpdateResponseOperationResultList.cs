using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    using Rfc4373;

    /// <summary>OperationResults ::= SEQUENCE OF OperationResult.</summary>
    public class RfcBulkUpdateResponseOperationResultList : Asn1Sequence, IRfcBulkUpdateResponseOperationResultList
    {
        /// <summary>Adds a result.</summary>
        public void Add(RfcBulkUpdateResponseOperationResult result)
        {
            base.Add(result);
        }
    }
}
