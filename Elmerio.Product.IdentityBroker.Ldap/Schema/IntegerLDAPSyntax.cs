namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>INTEGER (RFC 4517 3.3.16).</summary>
    public class IntegerLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public IntegerLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.27", "INTEGER")
        {
        }
    }
}
