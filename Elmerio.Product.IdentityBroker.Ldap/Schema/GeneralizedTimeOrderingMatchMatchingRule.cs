namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The generalizedTimeOrderingMatch matching rule (2.5.13.28).</summary>
    public class GeneralizedTimeOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public GeneralizedTimeOrderingMatchMatchingRule()
            : base("2.5.13.28", "generalizedTimeOrderingMatch", 24)
        {
        }
    }
}
