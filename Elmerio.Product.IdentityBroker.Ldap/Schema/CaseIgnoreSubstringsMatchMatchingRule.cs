namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreSubstringsMatch matching rule (2.5.13.4).</summary>
    public class CaseIgnoreSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreSubstringsMatchMatchingRule()
            : base("2.5.13.4", "caseIgnoreSubstringsMatch", 58)
        {
        }
    }
}
