namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The telephoneNumberSubstringsMatch matching rule (2.5.13.21).</summary>
    public class TelephoneNumberSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public TelephoneNumberSubstringsMatchMatchingRule()
            : base("2.5.13.21", "telephoneNumberSubstringsMatch", 58)
        {
        }
    }
}
