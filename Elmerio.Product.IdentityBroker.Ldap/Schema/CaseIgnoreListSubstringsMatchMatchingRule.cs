namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreListSubstringsMatch matching rule (2.5.13.12).</summary>
    public class CaseIgnoreListSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreListSubstringsMatchMatchingRule()
            : base("2.5.13.12", "caseIgnoreListSubstringsMatch", 58)
        {
        }
    }
}
