namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>LDAPString ::= OCTET STRING (UTF-8).</summary>
    public class RfcLdapString : Asn1OctetString
    {
        /// <summary>Creates the string.</summary>
        public RfcLdapString(string value)
            : base(value ?? string.Empty)
        {
        }

        /// <summary>Text to LDAPString.</summary>
        public static implicit operator RfcLdapString(string value)
        {
            return new RfcLdapString(value);
        }
    }
}
