namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The directoryStringFirstComponentMatch matching rule (2.5.13.31).</summary>
    public class DirectoryStringFirstComponentMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public DirectoryStringFirstComponentMatchMatchingRule()
            : base("2.5.13.31", "directoryStringFirstComponentMatch", 15)
        {
        }
    }
}
