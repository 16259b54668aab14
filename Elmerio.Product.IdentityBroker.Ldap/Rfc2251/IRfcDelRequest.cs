namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Delete request.</summary>
    public interface IRfcDelRequest : IRfcRequest
    {
    }
}
