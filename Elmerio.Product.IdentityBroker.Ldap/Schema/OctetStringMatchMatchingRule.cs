namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The octetStringMatch matching rule (2.5.13.17).</summary>
    public class OctetStringMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public OctetStringMatchMatchingRule()
            : base("2.5.13.17", "octetStringMatch", 40)
        {
        }
    }
}
