/*
 * Wraps a DN string as an ASN.1 octet string, with implicit conversions from text and from
 * DistinguishedName.
 */
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>LDAPDN ::= LDAPString.</summary>
    public class RfcLdapDN : Asn1OctetString
    {
        /// <summary>Creates the DN.</summary>
        public RfcLdapDN(string value)
            : base(value ?? string.Empty)
        {
        }

        /// <summary>Text to DN.</summary>
        public static implicit operator RfcLdapDN(string value)
        {
            return new RfcLdapDN(value);
        }

        /// <summary>Distinguished name to DN.</summary>
        public static implicit operator RfcLdapDN(DistinguishedName value)
        {
            // Null from either conversion or from the constructor becomes an empty DN, never a
            // null value.
            return new RfcLdapDN(value == null ? string.Empty : value.ToString());
        }
    }
}
