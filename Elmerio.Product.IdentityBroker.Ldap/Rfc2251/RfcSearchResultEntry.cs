/*
 * Builds a SearchResultEntry from a DN and attributes given as a ready list, as text values or as
 * octet strings. The two dictionary constructors convert their input into a PartialAttributeList
 * and delegate to the first constructor, which encodes the DN and list and caches the DN text.
 */
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc4511;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// SearchResultEntry [APPLICATION 4] ::= SEQUENCE { objectName, attributes PartialAttributeList }.
    /// </summary>
    public class RfcSearchResultEntry : Asn1Sequence, IRfcSearchResultEntry
    {
        private readonly string _ObjectName;

        /// <summary>Creates the entry.</summary>
        public RfcSearchResultEntry(RfcLdapDN objectName, PartialAttributeList attributes)
            : base(new Asn1Identifier(Asn1Identifier.Application, true, 4))
        {
            // A null name yields an empty DN in both the cached text and the encoding, and a null
            // list encodes as an empty attribute list.
            _ObjectName = objectName == null ? string.Empty : objectName.StringValue();
            Add(objectName ?? new RfcLdapDN(string.Empty));
            Add(attributes ?? new PartialAttributeList());
        }

        /// <summary>Creates the entry from text values.</summary>
        public RfcSearchResultEntry(string objectName, IDictionary<string, IEnumerable<string>> attributes)
            : this(new RfcLdapDN(objectName), ToList(attributes.ToDictionary(pair => pair.Key, pair => pair.Value.Select(value => new Asn1OctetString(value)))))
        {
        }

        /// <summary>Creates the entry from octet string values.</summary>
        public RfcSearchResultEntry(string objectName, IDictionary<string, IEnumerable<Asn1OctetString>> attributes)
            : this(new RfcLdapDN(objectName), ToList(attributes))
        {
        }

        /// <inheritdoc />
        public string ObjectName
        {
            get { return _ObjectName; }
        }

        private static PartialAttributeList ToList(IDictionary<string, IEnumerable<Asn1OctetString>> attributes)
        {
            var list = new PartialAttributeList();
            // Each dictionary pair becomes one PartialAttribute, in the dictionary's enumeration
            // order.
            foreach (var attribute in attributes) list.Add(new PartialAttribute(new AttributeDescription(attribute.Key), attribute.Value));
            return list;
        }
    }
}
