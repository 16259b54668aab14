/*
 * Pairs an adapter-group view model with an array of adapter remoting configurations, both plain
 * settable properties with no checks.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterGroupConfigurationViewInformationWithAdapters
    {
        public AdapterGroupConfigurationViewInformation Configuration
        {
            get;
            set;
        }

        public AdapterRemotingConfigurationInformation[] Adapters
        {
            get;
            set;
        }
    }
}
