namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>ModifyResponse [APPLICATION 7].</summary>
    public class RfcModifyResponse : RfcLdapResult, IRfcModifyResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcModifyResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(7, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
