/*
 * An LDAP attribute name held as an octet string; the implicit conversion lets a plain string be
 * passed wherever an attribute description is expected.
 */
namespace Elmerio.Product.IdentityBroker.Rfc4511
{
    /// <summary>AttributeDescription ::= LDAPString.</summary>
    public class AttributeDescription : Asn1OctetString
    {
        /// <summary>Creates the description.</summary>
        public AttributeDescription(string value)
            : base(value)
        {
        }

        /// <summary>Text to description.</summary>
        public static implicit operator AttributeDescription(string value)
        {
            return new AttributeDescription(value);
        }
    }
}
