namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The numericStringSubstringsMatch matching rule (2.5.13.10).</summary>
    public class NumericStringSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public NumericStringSubstringsMatchMatchingRule()
            : base("2.5.13.10", "numericStringSubstringsMatch", 58)
        {
        }
    }
}
