using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines a composite of remote configuration and remote stats that can be used when iterating a fleet of adapters.
    /// </summary>
    public class AdapterStateDescription : IKeyedItem<Guid>
    {
        /// <summary>
        /// Gets or sets the configuration instance for the adapter.
        /// </summary>
        public AdapterRemotingConfigurationInformation Configuration { get; set; }

        /// <summary>
        /// Gets or sets the statistics for the adapter.
        /// </summary>
        public AdapterStatistics Statistics { get; set; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public Guid Key
        {
            // Without a configuration the key is Guid.Empty, so several such items would share one
            // key.
            get { return (Configuration != null ? Configuration.AdapterId : Guid.Empty); }
        }
    }
}
