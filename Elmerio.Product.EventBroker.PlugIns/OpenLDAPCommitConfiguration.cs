namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Provides the configuration data used by OpenLDAP commit agents.
    /// </summary>
    public class OpenLDAPCommitConfiguration
    {
    }
}
