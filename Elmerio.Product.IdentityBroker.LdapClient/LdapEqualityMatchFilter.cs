namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents the equals filter <![CDATA[<equalityMatch>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.7.2</para>
    /// </remarks>
    public class LdapEqualityMatchFilter : AttributeValueAssertion, ILdapFilter
    {
        /// <summary>
        /// Context tag 3 marks an equality match; a change to this tag number changes how the
        /// server reads the filter.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Context(3, false);

        public LdapEqualityMatchFilter(string attributeName, string attributeValue)
            : base(attributeName, attributeValue, DefinedTag)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.EqualityMatchFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // The template receives the attribute name first and the value second, so it must use
            // its placeholders in that order.
            return string.Format(LdapResources.EqualityMatchFilterTemplate, AttributeName, AttributeValue);
        }
    }
}
