namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;
    using static Asn1Tag;

    /// <summary>
    /// Represents the match substring filter element <![CDATA[<substr>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.7.6</para>
    /// </remarks>
    public class LdapSubstringFilter : ILdapFilter
    {
        private const string Wildcard = "*";

        private readonly Asn1Sequence _Sequence;

        public static readonly Asn1Tag DefinedTag = Context(4, true);

        /// <summary>
        /// Each substring starts as an "any" part with context tag 1; the flags then retag the
        /// ends. An empty list throws on First or Last when either flag is set. With a single
        /// substring and both flags set, the final retag replaces the initial one.
        /// </summary>
        public LdapSubstringFilter(string attributeName, IEnumerable<string> substrings, bool initial, bool final)
        {
            var substrs = substrings.Select(substr => new Asn1OctetString(Context(1, false), substr)).ToList();
            if (initial)
                substrs.First().Tag = Context(0, false);
            if (final)
                substrs.Last().Tag = Context(2, false);
            // The substring filter is a sequence of the attribute name and then the list of parts,
            // so it is indexed by position below.
            _Sequence = new Asn1Sequence(DefinedTag,
                                         new Asn1OctetString(attributeName),
                                         new Asn1SequenceOf<Asn1OctetString>(substrs));

        }

        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        /// <value>The name of the attribute.</value>
        public string AttributeName
        {
            get { return (Asn1OctetString)_Sequence[0]; }
        }

        public IEnumerable<string> Substrings
        {
            get { return ((Asn1SequenceOf<Asn1OctetString>)_Sequence[1]).Select(substr => substr.Value); }
        }

        public bool Initial
        {
            // Both ends are read back from the tags of the parts, so changing a tag after
            // construction changes how the filter reads.
            get { return ((Asn1SequenceOf<Asn1OctetString>)_Sequence[1]).First().Tag == Context(0, false); }
        }

        public bool Final
        {
            get { return ((Asn1SequenceOf<Asn1OctetString>)_Sequence[1]).Last().Tag == Context(2, false); }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public Asn1Tag Tag
        {
            get { return _Sequence.Tag; }
            set { _Sequence.Tag = value; }
        }

        /// <summary>
        /// Gets the BER encoded data.
        /// </summary>
        /// <value>The BER encoded data.</value>
        public byte[] EncodedBytes
        {
            get { return _Sequence.EncodedBytes; }
        }

        /// <summary>
        /// Gets the BER encoded content data - contained in this instance.
        /// </summary>
        /// <value>The BER encoded content.</value>
        /// <remarks>
        /// <para>This is the same as the <see cref="Asn1Object.EncodedBytes"/>, which includes the tag, and length prefix.
        /// </para>
        /// </remarks>
        public byte[] ContentBytes
        {
            get { return _Sequence.ContentBytes; }
        }

        public string ObjectTypeName
        {
            get { return LdapResources.SubstringFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // With name "cn", parts "a" and "b", initial set and final not set, the text holds
            // "a*b*": a wildcard goes on each end that is not anchored.
            return string.Format(LdapResources.SubstringFilterTemplate,
                                 AttributeName,
                                 Initial ? string.Empty : LdapSubstringFilter.Wildcard,
                                 string.Join(LdapSubstringFilter.Wildcard, Substrings),
                                 Final ? string.Empty : LdapSubstringFilter.Wildcard);
        }
    }
}
