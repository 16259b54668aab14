namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The booleanMatch matching rule (2.5.13.13).</summary>
    public class BooleanMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public BooleanMatchMatchingRule()
            : base("2.5.13.13", "booleanMatch", 7)
        {
        }
    }
}
