namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseExactMatch matching rule (2.5.13.5).</summary>
    public class CaseExactMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactMatchMatchingRule()
            : base("2.5.13.5", "caseExactMatch", 15)
        {
        }
    }
}
