namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents the <![CDATA[<not>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.4</para>
    /// </remarks>
    public class LdapNotFilter : Asn1ExplicitlyTagged<ILdapFilter>, ILdapFilter
    {
        /// <summary>
        /// Context tag 2, constructed, marks a not filter; it wraps exactly one nested filter with
        /// an explicit tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Context(2, true);

        public LdapNotFilter(ILdapFilter filter)
            : base(DefinedTag, filter)
        {
        }

        /// <summary>
        /// Gets the name of the type of ASN.1 object represented by the derived class.
        /// </summary>
        /// <value>The name of the type of the object.</value>
        public override string ObjectTypeName
        {
            get { return LdapResources.NotFilterObjectTypeName; }
        }

        /// <summary>
        /// Provides a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // The wrapped filter supplies its own text through its ToString, so a nested filter
            // renders inside the surrounding template.
            return string.Format(LdapResources.NotFilterTemplate, Value);
        }
    }
}
