/*
 * Turns the run history clearing form model into an operation configuration. The archive location,
 * XSL path and retention days go into a ClearRunHistoryPlugInConfiguration, which the held adapter
 * serializes to XML. That XML is wrapped with the list and operation ids, the plug-in name and the
 * base attributes. The chosen agent is then recorded under "Agent", where
 * ClearRunHistoryPluginConfigurationViewFactory reads it back.
 */
using System.ComponentModel.DataAnnotations;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ClearRunHistoryPlugInConfigurationViewAdapter : ClearRunHistoryAttributeBase, IValueAdapter<IOperationConfigurationInformation, ClearRunHistoryPlugInConfigurationViewInformation>
    {
        private readonly ClearRunHistoryConfigurationToXmlAdapter _ClearRunHistoryConfigurationToXmlAdapter;

        public ClearRunHistoryPlugInConfigurationViewAdapter()
        {
            _ClearRunHistoryConfigurationToXmlAdapter = new ClearRunHistoryConfigurationToXmlAdapter();
        }

        public IOperationConfigurationInformation Transform(ClearRunHistoryPlugInConfigurationViewInformation sourceValue)
        {
            // A null, empty or whitespace-only CustomXslFilePath is replaced by
            // "MIISRunHistory.xsl", so a field holding "  " is stored as that file name.
            // DeleteRunsAfterDays is passed on as is, including null.
            var adCommitPlugInConfiguration = new ClearRunHistoryPlugInConfiguration {ArchiveFileLocation = sourceValue.ArchiveFileLocation, CustomXslFilePath = !string.IsNullOrWhiteSpace(sourceValue.CustomXslFilePath) ? sourceValue.CustomXslFilePath : "MIISRunHistory.xsl", DeleteRunsAfterDays = sourceValue.DeleteRunsAfterDays};

            var xmlConfiguration = _ClearRunHistoryConfigurationToXmlAdapter.Transform(adCommitPlugInConfiguration);

            // The ClearRunHistory name is used only when PlugInName is null.
            var operationConfigurationInformation = new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.ClearRunHistory", xmlConfiguration);

            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);
            operationConfigurationInformation.Agents.Add("Agent", sourceValue.AgentId);

            return operationConfigurationInformation;
        }
    }
}
