namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;

    /// <summary>The namingContexts attribute type (1.3.6.1.4.1.1466.101.120.5).</summary>
    public class NamingContextsAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public NamingContextsAttributeTypeDescription()
            : base("1.3.6.1.4.1.1466.101.120.5", "namingContexts", null, null, new DNLDAPSyntax(), true, true, 3)
        {
        }
    }
}
