namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The numericStringMatch matching rule (2.5.13.8).</summary>
    public class NumericStringMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public NumericStringMatchMatchingRule()
            : base("2.5.13.8", "numericStringMatch", 36)
        {
        }
    }
}
