/*
 * Decodes an LBURP update request from the parts of its extended request. RfcBulkValue pulls out
 * the value's element list. The first element becomes the sequence number, and the children of the
 * second element become the operations. All of it is kept in one content object, which both
 * Content properties return.
 */
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    using Rfc4373;

    /// <summary>LBURP update request (RFC 4373, 1.3.6.1.1.17.5).</summary>
    public class RfcBulkUpdateRequest : IRfcBulkUpdateRequest
    {
        private readonly RfcBulkUpdateRequestContent _Content;

        /// <summary>Decodes the request from the parts of its extended request.</summary>
        public RfcBulkUpdateRequest(Asn1Object[] extendedRequestParts)
        {
            var parts = RfcBulkValue.Read(extendedRequestParts);
            // Expects at least two elements in the value and a first child in each operation
            // element; that child is handed to the request decoder, and the results keep the wire
            // order.
            var operations = parts[1].Children
                .Select(operation => new RfcBulkUpdateOperation(RfcRequestDecoder.DecodeOperation(operation.Children[0], null)))
                .ToList();
            _Content = new RfcBulkUpdateRequestContent(parts[0].AsInt(), new RfcBulkUpdateOperationList(operations));
        }

        /// <inheritdoc />
        public RfcBulkUpdateRequestContent Content
        {
            get { return _Content; }
        }

        /// <summary>
        /// The explicit interface member returns the same content object, so queue code sees the
        /// same sequence number and operations.
        /// </summary>
        IRfcBulkRequestContent IQueuableBulkRequest.Content
        {
            get { return _Content; }
        }
    }
}
