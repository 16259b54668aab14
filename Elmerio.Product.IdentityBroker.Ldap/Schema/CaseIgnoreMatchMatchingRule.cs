namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreMatch matching rule (2.5.13.2).</summary>
    public class CaseIgnoreMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreMatchMatchingRule()
            : base("2.5.13.2", "caseIgnoreMatch", 15)
        {
        }
    }
}
