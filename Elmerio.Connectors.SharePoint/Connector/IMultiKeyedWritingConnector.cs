namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A connector that writes entities.
    /// </summary>
    public interface IMultiKeyedWritingConnector : IMultiKeyedConnector
    {
    }
}
