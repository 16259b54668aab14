/*
 * Finds the encoded value among an extended request's parts and decodes it, returning the child
 * elements of the single top-level element it holds.
 */
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>Reads the value of an LBURP extended request from its parts.</summary>
    internal static class RfcBulkValue
    {
        public static IList<Asn1Element> Read(Asn1Object[] extendedRequestParts)
        {
            // Only the first octet string tagged context-specific 1 counts; all other parts are
            // ignored.
            var value = extendedRequestParts.OfType<Asn1OctetString>().FirstOrDefault(part => part.Identifier.Is(Asn1Identifier.Context, 1));
            // A request without a value is rejected as a protocol error.
            if (value == null) throw new PoorlyConstructedLDAPMessageException("requestValue", RfcLDAPResultCode.ProtocolError);
            var decoder = new LBERDecoder();
            // Single throws when the octets decode to no element or to more than one.
            return decoder.DecodeAll(value.GetOctets()).Single().Children;
        }
    }
}
