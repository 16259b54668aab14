namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The createTimestamp attribute type (2.5.18.1).</summary>
    public class CreateTimestampAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public CreateTimestampAttributeTypeDescription()
            : base("2.5.18.1", "createTimestamp", new GeneralizedTimeMatchMatchingRule(), new GeneralizedTimeOrderingMatchMatchingRule(), new GeneralizedTimeLDAPSyntax(), false, false, 1)
        {
        }
    }
}
