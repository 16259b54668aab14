namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The generalizedTimeMatch matching rule (2.5.13.27).</summary>
    public class GeneralizedTimeMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public GeneralizedTimeMatchMatchingRule()
            : base("2.5.13.27", "generalizedTimeMatch", 24)
        {
        }
    }
}
