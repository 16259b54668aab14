namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Matching Rule Description (RFC 4517 3.3.19).</summary>
    public class MatchingRuleDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public MatchingRuleDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.30", "Matching Rule Description")
        {
        }
    }
}
