using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Adapter class used to transform a Adapter View Information to a BasicConnector Remoting adapter configuration
    /// </summary>
    public class AdapterViewInformationToBasicRemotingConfigurationAdapter : IValueAdapter<AdapterRemotingConfiguration, AdapterViewInformation>
    {
        /// <summary>
        /// Transforms adapter view information into basic remoting adapter configuration
        /// <param name="sourceValue">adapter view information to be transformed</param>
        /// <returns>
        /// The Remoting configuration formed from the view information
        /// </returns>
        /// </summary>
        public AdapterRemotingConfiguration Transform(AdapterViewInformation sourceValue)
        {
            // BaseConnectorId is required here; a missing value throws even though sourceValue
            // itself is not null.
            if (!sourceValue.BaseConnectorId.HasValue)
            {
                throw new ArgumentNullException(@"sourceValue");
            }
            // The final argument is always false for configurations built by this adapter.
            var remoteConfiguration
                = new AdapterRemotingConfiguration(
                    sourceValue.AdapterId, 
                    sourceValue.AdapterName, 
                    sourceValue.ContainerName, 
                    sourceValue.GroupIds, 
                    sourceValue.ObjectClass, 
                    sourceValue.BaseConnectorId.Value, 
                    sourceValue.Template, 
                    sourceValue.Enabled,
                    false
                );

            return remoteConfiguration;
        }
    }

}
