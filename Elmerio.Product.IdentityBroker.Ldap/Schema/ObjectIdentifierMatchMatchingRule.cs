namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The objectIdentifierMatch matching rule (2.5.13.0).</summary>
    public class ObjectIdentifierMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public ObjectIdentifierMatchMatchingRule()
            : base("2.5.13.0", "objectIdentifierMatch", 38)
        {
        }
    }
}
