namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The uuidMatch matching rule (1.3.6.1.1.16.2).</summary>
    public class UUIDMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public UUIDMatchMatchingRule()
            : base("1.3.6.1.1.16.2", "uuidMatch", "1.3.6.1.1.16.1")
        {
        }
    }
}
