namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Modify response.</summary>
    public interface IRfcModifyResponse : IRfcResponse
    {
    }
}
