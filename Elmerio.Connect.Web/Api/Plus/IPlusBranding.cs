namespace Elmerio.Product.Plus
{
    /// <summary>
    /// The branding of the Connect (Plus) product.
    /// </summary>
    public interface IPlusBranding
    {
    }
}
