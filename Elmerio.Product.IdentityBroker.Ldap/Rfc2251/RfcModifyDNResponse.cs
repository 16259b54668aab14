namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>ModifyDNResponse [APPLICATION 13].</summary>
    public class RfcModifyDNResponse : RfcLdapResult, IRfcModifyDNResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcModifyDNResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(13, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
