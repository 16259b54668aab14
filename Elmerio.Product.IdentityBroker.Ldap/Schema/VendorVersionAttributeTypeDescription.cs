namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The vendorVersion attribute type (1.3.6.1.1.5).</summary>
    public class VendorVersionAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public VendorVersionAttributeTypeDescription()
            : base("1.3.6.1.1.5", "vendorVersion", new CaseExactIA5MatchMatchingRule(), null, new DirectoryStringLDAPSyntax(), false, false, 3)
        {
        }
    }
}
