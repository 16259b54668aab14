namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents the test if present filter <![CDATA[<present>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.7.5</para>
    /// </remarks>
    public class LdapPresentFilter : Asn1OctetString, ILdapFilter
    {
        /// <summary>
        /// Context tag 7, primitive, marks a present filter; the content is the bare attribute
        /// name, with no sequence around it.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Context(7, false);

        public LdapPresentFilter(string attribute)
            : base(DefinedTag, attribute)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.PresentFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // The attribute name is the only value the template receives.
            return string.Format(LdapResources.PresentFilterTemplate, Value);
        }
    }
}
