namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Add response.</summary>
    public interface IRfcAddResponse : IRfcResponse
    {
    }
}
