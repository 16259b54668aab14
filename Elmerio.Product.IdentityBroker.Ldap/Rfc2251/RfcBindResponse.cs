namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>BindResponse [APPLICATION 1].</summary>
    public class RfcBindResponse : RfcLdapResult
    {
        /// <summary>Creates the response.</summary>
        public RfcBindResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(1, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
