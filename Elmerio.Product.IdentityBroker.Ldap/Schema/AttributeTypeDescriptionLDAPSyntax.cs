namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Attribute Type Description (RFC 4517 3.3.1).</summary>
    public class AttributeTypeDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public AttributeTypeDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.3", "Attribute Type Description")
        {
        }
    }
}
