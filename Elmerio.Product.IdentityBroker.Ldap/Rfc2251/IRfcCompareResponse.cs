namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Compare response.</summary>
    public interface IRfcCompareResponse : IRfcResponse
    {
    }
}
