namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The subschemaSubentry attribute type (2.5.18.10).</summary>
    public class SubschemaSubentryAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public SubschemaSubentryAttributeTypeDescription()
            : base("2.5.18.10", "subschemaSubentry", new DistinguishedNameMatchMatchingRule(), null, new DNLDAPSyntax(), false, false, 1)
        {
        }
    }
}
