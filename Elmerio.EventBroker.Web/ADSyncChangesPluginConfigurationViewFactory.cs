using System;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Builds the AD sync changes form back from stored XML, the reverse of
    /// <see cref="ADSyncChangesPlugInConfigurationViewAdapter"/>.
    /// </summary>
    public class ADSyncChangesPluginConfigurationViewFactory : ADAttributeBase, IPlugInFactory<ADSyncChangesPlugInConfigurationViewInformation, ICheckOperationConfigurationInformation>
    {
        private readonly ADSyncChangesConfigurationFactory _ADSyncChangesConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncChangesPluginConfigurationViewFactory"/> class.
        /// </summary>
        public ADSyncChangesPluginConfigurationViewFactory()
        {
            _ADSyncChangesConfigurationFactory = new ADSyncChangesConfigurationFactory();
        }

        /// <summary>
        /// Creates the form model of a stored AD sync changes check operation.
        /// </summary>
        public ADSyncChangesPlugInConfigurationViewInformation CreateComponent(ICheckOperationConfigurationInformation factoryInformation)
        {
            ADSyncChangesConfiguration adSyncChangesPlugInConfiguration = _ADSyncChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            Guid id;
            factoryInformation.Agents.TryGetValue("Agent", out id);

            return new ADSyncChangesPlugInConfigurationViewInformation
                   {
                       OperationId = factoryInformation.OperationId,
                       PlugInName = factoryInformation.PlugInName,
                       Retries = factoryInformation.Retries,
                       RetryWait = factoryInformation.RetryWait,
                       AgentId = id,
                       Filter = adSyncChangesPlugInConfiguration.Filter,
                       OuName = adSyncChangesPlugInConfiguration.OuName
                   };
        }
    }
}
