namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>DN (RFC 4517 3.3.9).</summary>
    public class DNLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public DNLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.12", "DN")
        {
        }
    }
}
