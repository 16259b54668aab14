using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>LBURPUpdateResponse (1.3.6.1.1.17.6); its value lists the failed operations.</summary>
    public class RfcBulkUpdateResponse : RfcBulkResponseBase
    {
        /// <summary>Creates a response without failures.</summary>
        public RfcBulkUpdateResponse(RfcLdapResult result)
            : base(result, "1.3.6.1.1.17.6", null)
        {
        }

        /// <summary>Creates a response listing the failed operations.</summary>
        public RfcBulkUpdateResponse(RfcLdapResult result, IRfcBulkUpdateResponseOperationResultList failures)
            : base(result, "1.3.6.1.1.17.6", failures != null && failures.Count > 0 ? (Asn1Sequence)failures : null)
        {
        }
    }
}
