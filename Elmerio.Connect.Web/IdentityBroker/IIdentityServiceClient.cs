namespace Elmerio.IdentityBroker.Client
{
    /// <summary>
    /// The obsolete WCF client of the Identity Broker service (the web API clients replace it); only its type is used.
    /// </summary>
    [System.Obsolete("Use Web API clients instead.")]
    public interface IIdentityServiceClient
    {
    }
}
