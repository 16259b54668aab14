namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The branding of the Identity Broker.</summary>
    public interface IIdentityBrokerBranding : IElmerioBranding
    {
    }
}
