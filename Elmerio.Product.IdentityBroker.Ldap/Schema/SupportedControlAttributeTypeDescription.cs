namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;

    /// <summary>The supportedControl attribute type (1.3.6.1.4.1.1466.101.120.13).</summary>
    public class SupportedControlAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public SupportedControlAttributeTypeDescription()
            : base("1.3.6.1.4.1.1466.101.120.13", "supportedControl", null, null, new OIDLDAPSyntax(), true, true, 3)
        {
        }
    }
}
