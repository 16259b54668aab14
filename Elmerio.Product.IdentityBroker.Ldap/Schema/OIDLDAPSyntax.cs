namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>OID (RFC 4517 3.3.26).</summary>
    public class OIDLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public OIDLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.38", "OID")
        {
        }
    }
}
