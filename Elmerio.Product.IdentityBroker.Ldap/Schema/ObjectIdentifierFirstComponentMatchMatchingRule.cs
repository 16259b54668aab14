namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The objectIdentifierFirstComponentMatch matching rule (2.5.13.30).</summary>
    public class ObjectIdentifierFirstComponentMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public ObjectIdentifierFirstComponentMatchMatchingRule()
            : base("2.5.13.30", "objectIdentifierFirstComponentMatch", 38)
        {
        }
    }
}
