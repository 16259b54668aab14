namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The caseIgnoreIA5SubstringsMatch matching rule (1.3.6.1.4.1.1466.109.114.3).</summary>
    public class CaseIgnoreIA5SubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreIA5SubstringsMatchMatchingRule()
            : base("1.3.6.1.4.1.1466.109.114.3", "caseIgnoreIA5SubstringsMatch", 58)
        {
        }
    }
}
