/*
 * Turns the protocolOp element of a received LDAP message into a typed request. It switches on the
 * application tag and reads the children by position, in each operation's ASN.1 field order. A
 * wrong tag class or an unknown tag raises PoorlyConstructedLDAPMessageException with
 * protocolError. Add and search requests also need the adapter engine, for the existing-entry
 * check and for filter decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// Turns a decoded protocolOp element into its request.
    /// </summary>
    public static class RfcRequestDecoder
    {
        /// <summary>Decodes the request.</summary>
        public static IRfcRequest Decode(Asn1Element op, IAdapterEngine adapterEngine)
        {
            // Only application-class tags name LDAP operations; universal or context tags here
            // mean the message is not well formed.
            if (op.Identifier.TagClass != Asn1Identifier.Application)
            {
                throw new PoorlyConstructedLDAPMessageException(op.Identifier.ToString(), RfcLDAPResultCode.ProtocolError);
            }
            // Tags 2, 10 and 16 are primitive. So unbind carries nothing, delete's content is the
            // DN itself, and abandon's content is the message ID to abandon.
            switch (op.Identifier.Tag)
            {
                case 0: return DecodeBind(op);
                case 2: return new RfcUnbindRequest();
                case 3: return DecodeSearch(op, adapterEngine);
                case 6: return DecodeModify(op);
                case 8: return DecodeAdd(op, adapterEngine);
                case 10: return new RfcDelRequest(op.AsString());
                case 12: return DecodeModifyDN(op);
                case 14: return DecodeCompare(op);
                case 16: return new RfcAbandonRequest(op.AsInt());
                case 23: return DecodeExtended(op);
                // Response tags such as 1 or 5, and any other unlisted tag, are rejected as
                // protocol errors.
                default: throw new PoorlyConstructedLDAPMessageException(op.Identifier.ToString(), RfcLDAPResultCode.ProtocolError);
            }
        }

        /// <summary>Decodes a request of an LBURP update operation list.</summary>
        public static IRfcRequest DecodeOperation(Asn1Element op, IAdapterEngine adapterEngine)
        {
            // Operations inside an LBURP update go through the same dispatch, so any request type
            // accepted at top level is accepted there too.
            return Decode(op, adapterEngine);
        }

        private static IRfcRequest DecodeBind(Asn1Element op)
        {
            var parts = op.Children;
            var version = parts[0].AsInt();
            var name = parts[1].AsString();
            var auth = parts[2];
            RfcAuthenticationChoice choice;
            // Simple authentication [0] hands over the raw password octets, and SASL [3] gives a
            // mechanism and optional credentials. Any other choice is a protocol error. The
            // version number is passed on as read.
            if (auth.Identifier.Is(Asn1Identifier.Context, 0))
            {
                choice = new RfcSimpleAuthentication(auth.Content);
            }
            else if (auth.Identifier.Is(Asn1Identifier.Context, 3))
            {
                var sasl = auth.Children;
                choice = new RfcSASLAuthentication(sasl[0].AsString(), sasl.Count > 1 ? sasl[1].Content : null);
            }
            else
            {
                throw new PoorlyConstructedLDAPMessageException(auth.Identifier.ToString(), RfcLDAPResultCode.ProtocolError);
            }
            return new RfcBindRequest(version, name, choice);
        }

        private static IRfcRequest DecodeSearch(Asn1Element op, IAdapterEngine adapterEngine)
        {
            var parts = op.Children;
            // A search without an attribute list yields an empty selection, which
            // RfcAttributeSelection treats as all user attributes.
            var attributes = parts.Count > 7 ? parts[7].Children.Select(part => part.AsString()) : Enumerable.Empty<string>();
            return new RfcSearchRequest(
                parts[0].AsString(),
                (RfcSearchScope)parts[1].AsInt(),
                parts[2].AsInt(),
                parts[3].AsInt(),
                parts[4].AsInt(),
                parts[5].AsBoolean(),
                FilterDecoder.Decode(parts[6], adapterEngine),
                new RfcAttributeSelection(attributes));
        }

        private static IRfcRequest DecodeModify(Asn1Element op)
        {
            var parts = op.Children;
            // Each change is a SEQUENCE of operation and modification, where the modification
            // holds the attribute type and an optional value set; a missing set becomes an empty
            // array. ToList decodes every change now, so the request gets a list with a known
            // Count.
            var modifications = parts[1].Children
                .Select(change =>
                {
                    var changeParts = change.Children;
                    var attribute = changeParts[1].Children;
                    return (IModifyRequestOperation)new ModifyRequestOperation(
                        (LDAPModifyOperation)changeParts[0].AsInt(),
                        attribute[0].AsString(),
                        attribute.Count > 1 ? attribute[1].Children.Select(value => value.Content).ToArray() : new byte[0][]);
                })
                .ToList();
            return new RfcModifyRequest(parts[0].AsString(), modifications);
        }

        private static IRfcRequest DecodeAdd(Asn1Element op, IAdapterEngine adapterEngine)
        {
            var parts = op.Children;
            var attributes = new Dictionary<string, IEnumerable<byte[]>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var attribute in parts[1].Children)
            {
                var attributeParts = attribute.Children;
                var name = attributeParts[0].AsString();
                var values = attributeParts.Count > 1 ? attributeParts[1].Children.Select(value => value.Content).ToList() : new List<byte[]>();
                IEnumerable<byte[]> existing;
                // Repeated attribute names are merged by concatenation under the first spelling,
                // since the dictionary ignores case: cn=[a] followed by CN=[b] gives cn=[a, b].
                attributes[name] = attributes.TryGetValue(name, out existing) ? existing.Concat(values).ToList() : values;
            }
            return new RfcAddRequest(parts[0].AsString(), attributes, adapterEngine);
        }

        private static IRfcRequest DecodeModifyDN(Asn1Element op)
        {
            var parts = op.Children;
            // newSuperior is the optional context [0] element after deleteoldrdn; anything else in
            // that slot leaves it null.
            var newSuperior = parts.Count > 3 && parts[3].Identifier.Is(Asn1Identifier.Context, 0) ? parts[3].AsString() : null;
            return new RfcModifyDNRequest(parts[0].AsString(), parts[1].AsString(), parts[2].AsBoolean(), newSuperior);
        }

        private static IRfcRequest DecodeCompare(Asn1Element op)
        {
            var parts = op.Children;
            var ava = parts[1].Children;
            return new RfcCompareRequest(parts[0].AsString(), new RfcAttributeValueAssertion(ava[0].AsString(), ava[1].Content));
        }

        private static IRfcRequest DecodeExtended(Asn1Element op)
        {
            var parts = op.Children;
            // First throws InvalidOperationException when no [0] requestName is present. The [1]
            // value is optional and stays null when absent.
            var name = parts.First(part => part.Identifier.Is(Asn1Identifier.Context, 0)).AsString();
            var value = parts.FirstOrDefault(part => part.Identifier.Is(Asn1Identifier.Context, 1));
            return new RfcExtendedRequest(name, value == null ? null : value.Content);
        }
    }
}
