namespace Elmerio.IdentityBroker.Client
{
    /// <summary>
    /// The obsolete WCF client of the Identity Broker service (the web API clients replace it).
    /// Only its type is used by the code in the build; its members come with the code that calls them.
    /// </summary>
    [System.Obsolete("Use Web API clients instead.")]
    public interface IIdentityServiceClient
    {
    }
}
