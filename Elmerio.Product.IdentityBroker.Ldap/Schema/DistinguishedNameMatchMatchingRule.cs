namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The distinguishedNameMatch matching rule (2.5.13.1).</summary>
    public class DistinguishedNameMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public DistinguishedNameMatchMatchingRule()
            : base("2.5.13.1", "distinguishedNameMatch", 12)
        {
        }
    }
}
