/*
 * Converts the AD sync changes form model into a check-operation configuration. The filter, OU and
 * agent id are copied into an ADSyncChangesConfiguration, which the held adapter serializes to
 * XML. That XML is then wrapped with the list and operation ids, the plug-in name and the base
 * attributes. The agent id is also added to the Agents collection.
 */
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ADSyncChangesPlugInConfigurationViewAdapter : ADAttributeBase, IValueAdapter<ICheckOperationConfigurationInformation, ADSyncChangesPlugInConfigurationViewInformation>
    {
        private readonly ADSyncChangesConfigurationToXmlAdapter _ADChangesConfigurationToXmlAdapter;

        public ADSyncChangesPlugInConfigurationViewAdapter()
        {
            _ADChangesConfigurationToXmlAdapter = new ADSyncChangesConfigurationToXmlAdapter();
        }

        public ICheckOperationConfigurationInformation Transform(ADSyncChangesPlugInConfigurationViewInformation sourceValue)
        {
            var adChangesPlugInConfiguration = new ADSyncChangesConfiguration {Filter = sourceValue.Filter, OuName = sourceValue.OuName, AgentId = sourceValue.AgentId};

            var xmlConfiguration = _ADChangesConfigurationToXmlAdapter.Transform(adChangesPlugInConfiguration);

            // The ADSyncChanges plug-in name is the fallback only when PlugInName is null.
            var operationConfigurationInformation = new CheckOperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.ADSyncChanges", xmlConfiguration);

            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // The pair is keyed "Agent", the same key the configuration view factories look up
            // with TryGetValue.
            operationConfigurationInformation.Agents.Add(new KeyValuePair<string, System.Guid>("Agent", sourceValue.AgentId));
            return operationConfigurationInformation;
        }
    }
}
