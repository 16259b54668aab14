namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseExactSubstringsMatch matching rule (2.5.13.7).</summary>
    public class CaseExactSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactSubstringsMatchMatchingRule()
            : base("2.5.13.7", "caseExactSubstringsMatch", 58)
        {
        }
    }
}
