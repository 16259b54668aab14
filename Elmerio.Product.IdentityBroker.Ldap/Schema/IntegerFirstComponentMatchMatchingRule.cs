namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The integerFirstComponentMatch matching rule (2.5.13.29).</summary>
    public class IntegerFirstComponentMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public IntegerFirstComponentMatchMatchingRule()
            : base("2.5.13.29", "integerFirstComponentMatch", 27)
        {
        }
    }
}
