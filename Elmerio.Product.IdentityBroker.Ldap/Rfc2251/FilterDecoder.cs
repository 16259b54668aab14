/*
 * Turns a BER-decoded Filter element into a tree of FilterBase nodes, choosing the node by context
 * tag and decoding nested filters recursively. Decode then binds the adapter engine at the root,
 * which passes it to every node. A tag outside the context class, or one not handled, raises a
 * protocol error.
 */
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>Decodes the Filter CHOICE of a search request.</summary>
    public static class FilterDecoder
    {
        /// <summary>Decodes the filter and binds it to the adapter engine.</summary>
        public static IFilter Decode(Asn1Element element, IAdapterEngine adapterEngine)
        {
            var filter = DecodeNode(element);
            // Set after the whole tree exists, so the setter's walk over Children reaches every
            // node.
            filter.AdapterEngine = adapterEngine;
            return filter;
        }

        private static FilterBase DecodeNode(Asn1Element element)
        {
            // Every Filter choice is context-tagged, so universal or application tags are refused.
            if (element.Identifier.TagClass != Asn1Identifier.Context)
            {
                throw new PoorlyConstructedLDAPMessageException("Filter", RfcLDAPResultCode.ProtocolError);
            }
            switch (element.Identifier.Tag)
            {
                case 0: return new AndFilter(element.Children.Select(DecodeNode).ToList());
                case 1: return new OrFilter(element.Children.Select(DecodeNode).ToList());
                // Only the first child is decoded as the negated filter.
                case 2: return new NotFilter(DecodeNode(element.Children[0]));
                case 3:
                // approxMatch [8] shares equalityMatch's exact comparison.
                case 8: return new EqualityFilter(DecodeAssertion(element));
                case 4: return DecodeSubstrings(element);
                // Tag 5 is greaterOrEqual, so true; tag 6 below is lessOrEqual, so false.
                case 5: return new OrderingFilter(DecodeAssertion(element), true);
                case 6: return new OrderingFilter(DecodeAssertion(element), false);
                // present is primitive: its content is the attribute name itself.
                case 7: return new PresentFilter(element.AsString());
                // Its content is not read; the node is built without arguments.
                case 9: return new ExtensibleMatchFilter();
                default: throw new PoorlyConstructedLDAPMessageException("Filter", RfcLDAPResultCode.ProtocolError);
            }
        }

        private static RfcAttributeValueAssertion DecodeAssertion(Asn1Element element)
        {
            var parts = element.Children;
            // The first child gives the attribute name as text and the second the assertion value
            // as raw content octets.
            return new RfcAttributeValueAssertion(parts[0].AsString(), parts[1].Content);
        }

        private static FilterBase DecodeSubstrings(Asn1Element element)
        {
            var parts = element.Children;
            string initial = null, final = null;
            var any = new List<string>();
            // The second child holds the substring choices: initial [0], any [1], final [2]. Any
            // parts keep their order; a repeated initial or final keeps the last one, and other
            // tags are skipped.
            foreach (var part in parts[1].Children)
            {
                switch (part.Identifier.Tag)
                {
                    case 0: initial = part.AsString(); break;
                    case 1: any.Add(part.AsString()); break;
                    case 2: final = part.AsString(); break;
                }
            }
            return new SubstringFilter(parts[0].AsString(), initial, any, final);
        }
    }
}
