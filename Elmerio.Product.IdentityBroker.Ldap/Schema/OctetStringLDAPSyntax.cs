namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Octet String (RFC 4517 3.3.25).</summary>
    public class OctetStringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public OctetStringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.40", "Octet String")
        {
        }
    }
}
