namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An adapter with its configuration.</summary>
    public interface IOperationalAdapter
    {
        /// <summary>The adapter.</summary>
        IAdapter Adapter { get; }

        /// <summary>Its configuration.</summary>
        IAdapterConfiguration Configuration { get; }
    }
}
