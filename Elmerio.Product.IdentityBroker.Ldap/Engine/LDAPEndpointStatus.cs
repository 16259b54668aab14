namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Whether the endpoint listens.</summary>
    public enum LDAPEndpointStatus
    {
        /// <summary>Listening.</summary>
        Enabled,
        /// <summary>Not listening.</summary>
        Disabled
    }
}
