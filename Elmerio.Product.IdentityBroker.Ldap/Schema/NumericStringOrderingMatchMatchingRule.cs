namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The numericStringOrderingMatch matching rule (2.5.13.9).</summary>
    public class NumericStringOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public NumericStringOrderingMatchMatchingRule()
            : base("2.5.13.9", "numericStringOrderingMatch", 36)
        {
        }
    }
}
