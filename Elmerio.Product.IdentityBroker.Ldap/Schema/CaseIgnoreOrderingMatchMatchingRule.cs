namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreOrderingMatch matching rule (2.5.13.3).</summary>
    public class CaseIgnoreOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreOrderingMatchMatchingRule()
            : base("2.5.13.3", "caseIgnoreOrderingMatch", 15)
        {
        }
    }
}
