namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>DelResponse [APPLICATION 11].</summary>
    public class RfcDelResponse : RfcLdapResult, IRfcDelResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcDelResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(11, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
