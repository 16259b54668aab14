namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The bitStringMatch matching rule (2.5.13.16).</summary>
    public class BitStringMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public BitStringMatchMatchingRule()
            : base("2.5.13.16", "bitStringMatch", 6)
        {
        }
    }
}
