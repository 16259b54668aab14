/*
 * Wraps a decoded search result entry and reads its DN and attributes from the sequence only on
 * first access. Element 0 holds the DN and element 1 a sequence of attribute sequences; a missing
 * element surfaces at first read, not at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP SearchResultEntry object.  One instance for each object found with an associated
    /// SearchRequest.
    /// </summary>
    public class SearchResultEntry : Asn1Sequence
    {
        /// <summary>
        /// Defined constructor tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(4, true);

        /// <summary>
        /// Low-level constructor used when deserializing.
        /// </summary>
        /// <param name="contents"></param>
        public SearchResultEntry(byte[] contents) : base(DefinedTag, contents)
        {
            // In the default Lazy mode a failure is cached too, so every later read of DN rethrows
            // the same exception.
            _DN = new Lazy<string>(() =>
            {
                try
                {
                    return (Asn1OctetString)this[DNIndex];
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw HandleOutOfRangeException("DN", nameof(SearchResultEntry), DNIndex, e);
                }
            });
            _Attributes = new Lazy<IDictionary<string, LdapAttribute>>(() =>
            {
                try
                {
                    // Cast throws InvalidCastException for a non-sequence element, and
                    // ToDictionary throws ArgumentException when two names differ only in case,
                    // such as cn and CN; neither is caught below.
                    return ((Asn1Sequence)this[AttributesIndex])
                        .Cast<Asn1Sequence>()
                        .Select(attr => (LdapAttribute)attr)
                        .ToDictionary(attr => attr.Name, attr => attr, StringComparer.InvariantCultureIgnoreCase);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw HandleOutOfRangeException("Attributes", nameof(SearchResultEntry), AttributesIndex, e);
                }
            });
        }

        /// <summary>
        /// DN of this object.
        /// </summary>
        public string DN { get { return _DN.Value; } }
        private readonly Lazy<string> _DN;

        /// <summary>
        /// Object's attributes.
        /// </summary>
        public IDictionary<string, LdapAttribute> Attributes { get { return _Attributes.Value; } }
        private readonly Lazy<IDictionary<string, LdapAttribute>> _Attributes;

        /// <summary>
        /// Readable type name.
        /// </summary>
        public override string ObjectTypeName => LdapResources.SearchResultEntryObjectTypeName;

        /// <summary>
        /// Positions of the DN and the attribute list within the entry sequence.
        /// </summary>
        const int DNIndex = 0;
        const int AttributesIndex = 1;
    }
}
