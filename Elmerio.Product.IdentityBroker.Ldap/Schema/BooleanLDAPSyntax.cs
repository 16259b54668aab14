namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Boolean (RFC 4517 3.3.3).</summary>
    public class BooleanLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public BooleanLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.7", "Boolean")
        {
        }
    }
}
