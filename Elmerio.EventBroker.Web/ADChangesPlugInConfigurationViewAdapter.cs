/*
 * Converts the AD changes form model into a stored check-operation configuration. The view's
 * filter, OU, tombstone and agent fields are copied into an ADChangesConfiguration, which the held
 * adapter serializes to XML. That XML is then wrapped with the list and operation ids, the plug-in
 * name and the base attributes. The agent id is also put in the Agents map under "Agent", the key
 * ADChangesPluginConfigurationViewFactory reads it back from.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ADChangesPlugInConfigurationViewAdapter : ADAttributeBase, IValueAdapter<ICheckOperationConfigurationInformation, ADChangesPlugInConfigurationViewInformation>
    {
        private readonly ADChangesConfigurationToXmlAdapter _ADChangesConfigurationToXmlAdapter;

        public ADChangesPlugInConfigurationViewAdapter()
        {
            _ADChangesConfigurationToXmlAdapter = new ADChangesConfigurationToXmlAdapter();
        }

        public ICheckOperationConfigurationInformation Transform(ADChangesPlugInConfigurationViewInformation sourceValue)
        {
            var adChangesPlugInConfiguration = new ADChangesConfiguration {Filter = sourceValue.Filter, OuName = sourceValue.OuName, CheckTombstone = sourceValue.CheckTombstone, TombstoneFilter = sourceValue.TombstoneFilter, AgentId = sourceValue.AgentId};

            var xmlConfiguration = _ADChangesConfigurationToXmlAdapter.Transform(adChangesPlugInConfiguration);

            // The ADChanges plug-in name is used only when PlugInName is null; an empty string
            // passes through unchanged.
            var operationConfigurationInformation = new CheckOperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.ADChanges", xmlConfiguration);

            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // Added even when AgentId is Guid.Empty, so the entry always exists after Transform.
            operationConfigurationInformation.Agents.Add("Agent", sourceValue.AgentId);
            return operationConfigurationInformation;
        }
    }
}
