/*
 * Rebuilds the AD changes form model from a stored check-operation configuration, reversing
 * ADChangesPlugInConfigurationViewAdapter. The held factory parses the XML into an
 * ADChangesConfiguration, which supplies the filter, OU and tombstone settings. The operation id,
 * plug-in name and retry settings come straight from the configuration object, and the agent comes
 * from its Agents map.
 */
using System;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ADChangesPluginConfigurationViewFactory : ADAttributeBase, IPlugInFactory<ADChangesPlugInConfigurationViewInformation, ICheckOperationConfigurationInformation>
    {
        private readonly ADChangesConfigurationFactory _ADChangesConfigurationFactory;

        public ADChangesPluginConfigurationViewFactory()
        {
            _ADChangesConfigurationFactory = new ADChangesConfigurationFactory();
        }

        public ADChangesPlugInConfigurationViewInformation CreateComponent(ICheckOperationConfigurationInformation factoryInformation)
        {
            ADChangesConfiguration adChangesPlugInConfiguration = _ADChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            Guid id;

            // With no "Agent" entry the lookup fails and id stays Guid.Empty, so the form shows no
            // agent selected instead of throwing.
            factoryInformation.Agents.TryGetValue("Agent", out id);

            // AgentId is taken from the Agents entry, not from the AgentId that the adapter also
            // wrote into the XML.
            return new ADChangesPlugInConfigurationViewInformation
                   {
                       OperationId = factoryInformation.OperationId,
                       PlugInName = factoryInformation.PlugInName,
                       Retries = factoryInformation.Retries,
                       RetryWait = factoryInformation.RetryWait,
                       AgentId = id,
                       Filter = adChangesPlugInConfiguration.Filter,
                       OuName = adChangesPlugInConfiguration.OuName,
                       CheckTombstone = adChangesPlugInConfiguration.CheckTombstone,
                       TombstoneFilter = adChangesPlugInConfiguration.TombstoneFilter
                   };
        }
    }
}
