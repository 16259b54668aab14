namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The vendorName attribute type (1.3.6.1.1.4).</summary>
    public class VendorNameAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public VendorNameAttributeTypeDescription()
            : base("1.3.6.1.1.4", "vendorName", new CaseExactIA5MatchMatchingRule(), null, new DirectoryStringLDAPSyntax(), false, false, 3)
        {
        }
    }
}
