namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Matching Rule Use Description (RFC 4517 3.3.20).</summary>
    public class MatchingRuleUseDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public MatchingRuleUseDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.31", "Matching Rule Use Description")
        {
        }
    }
}
