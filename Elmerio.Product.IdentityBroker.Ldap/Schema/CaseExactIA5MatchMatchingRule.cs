namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseExactIA5Match matching rule (1.3.6.1.4.1.1466.109.114.1).</summary>
    public class CaseExactIA5MatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactIA5MatchMatchingRule()
            : base("1.3.6.1.4.1.1466.109.114.1", "caseExactIA5Match", 26)
        {
        }
    }
}
