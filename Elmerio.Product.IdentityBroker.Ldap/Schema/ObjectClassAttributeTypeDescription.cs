namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The objectClass attribute type (2.5.4.0).</summary>
    public class ObjectClassAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public ObjectClassAttributeTypeDescription()
            : base("2.5.4.0", "objectClass", new ObjectIdentifierMatchMatchingRule(), null, new OIDLDAPSyntax(), true, true, 0)
        {
        }
    }
}
