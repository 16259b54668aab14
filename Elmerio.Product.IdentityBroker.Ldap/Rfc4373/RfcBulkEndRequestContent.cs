using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>EndLBURPRequestValue ::= SEQUENCE { sequenceNumber INTEGER }.</summary>
    public class RfcBulkEndRequestContent : IRfcBulkRequestContent
    {
        /// <summary>Creates the value.</summary>
        public RfcBulkEndRequestContent(int sequenceNumber)
        {
            SequenceNumber = sequenceNumber;
        }

        /// <inheritdoc />
        public int SequenceNumber { get; private set; }
    }
}
