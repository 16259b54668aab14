using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>StartLBURPResponse (1.3.6.1.1.17.2) with maxOperations.</summary>
    public class RfcBulkStartResponse : RfcBulkResponseBase
    {
        /// <summary>Creates a response that gives the maximum operations per update.</summary>
        public RfcBulkStartResponse(RfcLdapResult result, int maxOperations)
            : base(result, "1.3.6.1.1.17.2", new Asn1Sequence(new Asn1Object[] { new Asn1Integer(maxOperations) }))
        {
        }

        /// <summary>Creates a response without a value.</summary>
        public RfcBulkStartResponse(RfcLdapResult result)
            : base(result, "1.3.6.1.1.17.2", null)
        {
        }
    }
}
