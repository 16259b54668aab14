namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The keywordMatch matching rule (2.5.13.33).</summary>
    public class KeywordMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public KeywordMatchMatchingRule()
            : base("2.5.13.33", "keywordMatch", 15)
        {
        }
    }
}
