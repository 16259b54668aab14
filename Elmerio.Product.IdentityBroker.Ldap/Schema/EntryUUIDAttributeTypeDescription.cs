namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The entryUUID attribute type (1.3.6.1.1.16.4).</summary>
    public class EntryUUIDAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public EntryUUIDAttributeTypeDescription()
            : base("1.3.6.1.1.16.4", "entryUUID", new UUIDMatchMatchingRule(), new UUIDOrderingMatchMatchingRule(), new UUIDLDAPSyntax(), false, false, 1)
        {
        }
    }
}
