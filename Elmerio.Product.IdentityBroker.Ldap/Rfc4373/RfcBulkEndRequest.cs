namespace Elmerio.Product.IdentityBroker
{
    using Rfc4373;

    /// <summary>LBURP end request (RFC 4373, 1.3.6.1.1.17.3).</summary>
    public class RfcBulkEndRequest : IQueuableBulkRequest
    {
        /// <summary>Decodes the request from the parts of its extended request.</summary>
        public RfcBulkEndRequest(Asn1Object[] extendedRequestParts)
        {
            Content = new RfcBulkEndRequestContent(RfcBulkValue.Read(extendedRequestParts)[0].AsInt());
        }

        /// <inheritdoc />
        public IRfcBulkRequestContent Content { get; private set; }
    }
}
