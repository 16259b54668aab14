/*
 * Holds a compare request: the entry goes to the base as the request DN, and the attribute value
 * assertion is stored unchanged, with no checks.
 */
namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>CompareRequest [APPLICATION 14].</summary>
    public class RfcCompareRequest : RfcRequestBase, IRfcCompareRequest
    {
        /// <summary>Creates the request.</summary>
        public RfcCompareRequest(string entry, RfcAttributeValueAssertion assertion)
            : base(LogicalRequestType.Compare, entry)
        {
            AttributeValueAssertion = assertion;
        }

        /// <inheritdoc />
        public RfcAttributeValueAssertion AttributeValueAssertion { get; private set; }
    }
}
