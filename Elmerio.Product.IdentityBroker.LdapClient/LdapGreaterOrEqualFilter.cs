namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents the greater than or equals filter <![CDATA[<grtOrEqFtr>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.7.3</para>
    /// </remarks>
    public class LdapGreaterOrEqualFilter : AttributeValueAssertion, ILdapFilter
    {
        /// <summary>
        /// Context tag 5 marks a greater or equal match; the attribute name and value pair sits
        /// inside this tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Context(5, false);

        public LdapGreaterOrEqualFilter(string attributeName, string attributeValue)
            : base(attributeName, attributeValue, DefinedTag)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.GreaterOrEqualFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // The template receives the attribute name first and the value second, so it must use
            // its placeholders in that order.
            return string.Format(LdapResources.GreaterOrEqualFilterTemplate, AttributeName, AttributeValue);
        }
    }
}
