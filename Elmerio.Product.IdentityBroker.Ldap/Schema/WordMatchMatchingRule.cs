namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The wordMatch matching rule (2.5.13.32).</summary>
    public class WordMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public WordMatchMatchingRule()
            : base("2.5.13.32", "wordMatch", 15)
        {
        }
    }
}
