namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// ExtendedResponse [APPLICATION 24] ::= { COMPONENTS OF LDAPResult, responseName [10] OPTIONAL, responseValue [11] OPTIONAL }.
    /// </summary>
    public class RfcExtendedResponse : RfcLdapResult
    {
        /// <summary>Creates the response from a result, a name and a value.</summary>
        public RfcExtendedResponse(RfcLdapResult result, RfcLdapOID responseName, Asn1OctetString responseValue)
            : base(ExtendedResponseTag, result.ResultCode, result.GetMatchedDN(), result.GetErrorMessage(), null)
        {
            if (responseName != null) Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 10), responseName.GetOctets()));
            if (responseValue != null) Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 11), responseValue.GetOctets()));
        }
    }
}
