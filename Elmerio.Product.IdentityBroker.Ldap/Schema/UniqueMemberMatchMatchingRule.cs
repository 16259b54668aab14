namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The uniqueMemberMatch matching rule (2.5.13.23).</summary>
    public class UniqueMemberMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public UniqueMemberMatchMatchingRule()
            : base("2.5.13.23", "uniqueMemberMatch", 34)
        {
        }
    }
}
