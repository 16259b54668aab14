namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;

    /// <summary>The supportedLDAPVersion attribute type (1.3.6.1.4.1.1466.101.120.15).</summary>
    public class SupportedLDAPVersionAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public SupportedLDAPVersionAttributeTypeDescription()
            : base("1.3.6.1.4.1.1466.101.120.15", "supportedLDAPVersion", null, null, new IntegerLDAPSyntax(), true, true, 3)
        {
        }
    }
}
