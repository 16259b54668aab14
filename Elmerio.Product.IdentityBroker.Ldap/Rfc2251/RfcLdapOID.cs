namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>LDAPOID ::= OCTET STRING.</summary>
    public class RfcLdapOID : Asn1OctetString
    {
        /// <summary>Creates the OID.</summary>
        public RfcLdapOID(string value)
            : base(value ?? string.Empty)
        {
        }
    }
}
