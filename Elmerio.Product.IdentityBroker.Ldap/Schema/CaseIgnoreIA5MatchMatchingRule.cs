namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreIA5Match matching rule (1.3.6.1.4.1.1466.109.114.2).</summary>
    public class CaseIgnoreIA5MatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreIA5MatchMatchingRule()
            : base("1.3.6.1.4.1.1466.109.114.2", "caseIgnoreIA5Match", 26)
        {
        }
    }
}
