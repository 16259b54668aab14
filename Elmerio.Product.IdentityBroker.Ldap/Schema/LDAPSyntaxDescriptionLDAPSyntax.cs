namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>LDAP Syntax Description (RFC 4517 3.3.18).</summary>
    public class LDAPSyntaxDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public LDAPSyntaxDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.54", "LDAP Syntax Description")
        {
        }
    }
}
