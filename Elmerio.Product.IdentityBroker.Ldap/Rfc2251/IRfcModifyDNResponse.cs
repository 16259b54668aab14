namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Modify DN response.</summary>
    public interface IRfcModifyDNResponse : IRfcResponse
    {
    }
}
