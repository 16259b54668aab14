namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>CompareResponse [APPLICATION 15].</summary>
    public class RfcCompareResponse : RfcLdapResult, IRfcCompareResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcCompareResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(15, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
