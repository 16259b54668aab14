namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>IA5 String (RFC 4517 3.3.15).</summary>
    public class IA5StringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public IA5StringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.26", "IA5 String")
        {
        }
    }
}
