/*
 * Rebuilds the run history clearing form model from a stored operation configuration, reversing
 * ClearRunHistoryPlugInConfigurationViewAdapter. The held factory parses the XML for the archive
 * location, retention days and XSL path. The ids, plug-in name, success and failure actions and
 * retry settings come straight from the configuration object, and the agent comes from its "Agent"
 * entry.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ClearRunHistoryPluginConfigurationViewFactory : ClearRunHistoryAttributeBase, IPlugInFactory<ClearRunHistoryPlugInConfigurationViewInformation, IOperationConfigurationInformation>
    {
        private readonly ClearRunHistoryPlugInConfigurationFactory _ClearRunHistoryPlugInConfigurationFactory;

        public ClearRunHistoryPluginConfigurationViewFactory()
        {
            _ClearRunHistoryPlugInConfigurationFactory = new ClearRunHistoryPlugInConfigurationFactory();
        }

        public ClearRunHistoryPlugInConfigurationViewInformation CreateComponent(IOperationConfigurationInformation factoryInformation)
        {
            var adCommitPlugInConfiguration = _ClearRunHistoryPlugInConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            System.Guid id;

            // A missing "Agent" entry leaves id at Guid.Empty rather than failing.
            factoryInformation.Agents.TryGetValue("Agent", out id);

            // These values replace the constructor's seven-day default. The XSL path read back can
            // be the default file name the adapter substituted, so the form then shows that name
            // instead of a blank field.
            return new ClearRunHistoryPlugInConfigurationViewInformation
                   {
                       OperationId = factoryInformation.OperationId,
                       ArchiveFileLocation = adCommitPlugInConfiguration.ArchiveFileLocation,
                       DeleteRunsAfterDays = adCommitPlugInConfiguration.DeleteRunsAfterDays,
                       CustomXslFilePath = adCommitPlugInConfiguration.CustomXslFilePath,
                       PlugInName = factoryInformation.PlugInName,
                       SuccessAction = factoryInformation.SuccessAction,
                       FailureAction = factoryInformation.FailureAction,
                       Retries = factoryInformation.Retries,
                       RetryWait = factoryInformation.RetryWait,
                       AgentId = id
                   };
        }
    }
}
