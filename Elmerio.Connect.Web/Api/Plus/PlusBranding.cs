namespace Elmerio.Product.Plus
{
    /// <summary>
    /// The branding of the Connect (Plus) product.
    /// </summary>
    public class PlusBranding : IPlusBranding
    {
        private static readonly PlusBranding _Instance = new PlusBranding();

        /// <summary>
        /// Gets the branding instance.
        /// </summary>
        public static IPlusBranding Instance
        {
            get { return _Instance; }
        }
    }
}
