namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents the less than or equals filter <![CDATA[<lessOrEqFtr>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.7.4</para>
    /// </remarks>
    public class LdapLessOrEqualFilter : AttributeValueAssertion, ILdapFilter
    {
        /// <summary>
        /// Context tag 6 marks a less or equal match; the attribute name and value pair sits inside
        /// this tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Context(6, false);

        public LdapLessOrEqualFilter(string attributeName, string attributeValue)
            : base(attributeName, attributeValue, DefinedTag)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.LessOrEqualFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // The template receives the attribute name first and the value second, so it must use
            // its placeholders in that order.
            return string.Format(LdapResources.LessOrEqualFilterTemplate, AttributeName, AttributeValue);
        }
    }
}
