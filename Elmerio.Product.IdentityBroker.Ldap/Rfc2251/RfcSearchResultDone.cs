namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>SearchResultDone [APPLICATION 5].</summary>
    public class RfcSearchResultDone : RfcLdapResult
    {
        /// <summary>Creates the response.</summary>
        public RfcSearchResultDone(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(5, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
