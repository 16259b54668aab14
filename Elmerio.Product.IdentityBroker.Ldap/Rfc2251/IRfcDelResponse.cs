namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Delete response.</summary>
    public interface IRfcDelResponse : IRfcResponse
    {
    }
}
