using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Compare request.</summary>
    public interface IRfcCompareRequest : IRfcRequest
    {
        /// <summary>The assertion to test.</summary>
        RfcAttributeValueAssertion AttributeValueAssertion { get; }
    }
}
