using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the configuration engine.</summary>
    public class ConfigurationEnginePlugInKey : ElmerioEnginePlugInKeyBase<ConfigurationEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ConfigurationEngine"; }
        }
    }
}
