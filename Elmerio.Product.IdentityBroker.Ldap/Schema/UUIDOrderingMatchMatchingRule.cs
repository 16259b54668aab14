namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The uuidOrderingMatch matching rule (1.3.6.1.1.16.3).</summary>
    public class UUIDOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public UUIDOrderingMatchMatchingRule()
            : base("1.3.6.1.1.16.3", "uuidOrderingMatch", "1.3.6.1.1.16.1")
        {
        }
    }
}
