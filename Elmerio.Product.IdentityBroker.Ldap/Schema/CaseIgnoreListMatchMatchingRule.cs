namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreListMatch matching rule (2.5.13.11).</summary>
    public class CaseIgnoreListMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreListMatchMatchingRule()
            : base("2.5.13.11", "caseIgnoreListMatch", 41)
        {
        }
    }
}
