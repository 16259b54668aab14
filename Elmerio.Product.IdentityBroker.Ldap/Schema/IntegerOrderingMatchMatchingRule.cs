namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The integerOrderingMatch matching rule (2.5.13.15).</summary>
    public class IntegerOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public IntegerOrderingMatchMatchingRule()
            : base("2.5.13.15", "integerOrderingMatch", 27)
        {
        }
    }
}
