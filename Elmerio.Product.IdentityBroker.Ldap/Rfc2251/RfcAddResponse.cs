namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>AddResponse [APPLICATION 9].</summary>
    public class RfcAddResponse : RfcLdapResult, IRfcAddResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcAddResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(9, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }
}
