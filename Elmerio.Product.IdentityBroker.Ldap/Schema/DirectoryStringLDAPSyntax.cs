namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Directory String (RFC 4517 3.3.6).</summary>
    public class DirectoryStringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public DirectoryStringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.15", "Directory String")
        {
        }
    }
}
