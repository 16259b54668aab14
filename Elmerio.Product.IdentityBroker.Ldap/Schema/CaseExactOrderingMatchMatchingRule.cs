namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseExactOrderingMatch matching rule (2.5.13.6).</summary>
    public class CaseExactOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactOrderingMatchMatchingRule()
            : base("2.5.13.6", "caseExactOrderingMatch", 15)
        {
        }
    }
}
