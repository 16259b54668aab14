namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A container of adapter entities.
    /// </summary>
    public interface IContainer
    {
    }
}
