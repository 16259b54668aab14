namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents the match approximately filter <![CDATA[<approxMatch>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.7.1</para>
    /// </remarks>
    public class LdapApproxMatchFilter : AttributeValueAssertion, ILdapFilter
    {

        /// <summary>
        /// Context tag 8, constructed, marks an approximate match, which holds an attribute name
        /// and value pair.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Context(8, true);

        public LdapApproxMatchFilter(string attributeName, string attributeValue)
            : base(attributeName, attributeValue, DefinedTag)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.ApproxMatchFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // The template receives the attribute name first and the value second, so it must use
            // its placeholders in that order.
            return string.Format(LdapResources.ApproxMatchFilterTemplate, AttributeName, AttributeValue);
        }
    }
}
