namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The octetStringOrderingMatch matching rule (2.5.13.18).</summary>
    public class OctetStringOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public OctetStringOrderingMatchMatchingRule()
            : base("2.5.13.18", "octetStringOrderingMatch", 40)
        {
        }
    }
}
