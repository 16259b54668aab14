namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>The telephoneNumberMatch matching rule (2.5.13.20).</summary>
    public class TelephoneNumberMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public TelephoneNumberMatchMatchingRule()
            : base("2.5.13.20", "telephoneNumberMatch", 50)
        {
        }
    }
}
