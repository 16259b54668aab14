namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The integerMatch matching rule (2.5.13.14).</summary>
    public class IntegerMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public IntegerMatchMatchingRule()
            : base("2.5.13.14", "integerMatch", 27)
        {
        }
    }
}
