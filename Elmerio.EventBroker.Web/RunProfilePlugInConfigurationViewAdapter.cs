/*
 * Turns the run profile form back into a stored operation, the reverse of
 * RunProfilePluginConfigurationViewFactory. Transform parses the management agent and run profile
 * ids from text and writes them, with the agent id, to XML. It wraps the XML in an
 * OperationConfigurationInformation, copies the retry and success/failure settings, and records
 * the agent under "Agent".
 */
namespace Elmerio.EventBroker.Web
{
    using System;

    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Adapter to convert a RunProfilePluginConfigurationView object to a OperationConfigurationInformation
    /// </summary>
    public class RunProfilePlugInConfigurationViewAdapter
        : RunProfileAttributeBase,
          IValueAdapter<IOperationConfigurationInformation, RunProfilePlugInConfigurationViewInformation>
    {
        /// <summary>
        /// RunProfileConfigurationToXmlAdapter.
        /// </summary>
        readonly
            RunProfileConfigurationToXmlAdapter
            _RunProfileConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the RunProfilePlugInConfigurationViewAdapter class.
        /// </summary>
        public RunProfilePlugInConfigurationViewAdapter()
        {
            _RunProfileConfigurationToXmlAdapter =
                new RunProfileConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Transform an instance of a RunProfilePluginConfigurationView object to a OperationConfigurationInformation
        /// </summary>
        /// <param name="sourceValue">RunProfilePluginConfigurationView.</param>
        /// <returns>OperationConfigurationInformation.</returns>
        public IOperationConfigurationInformation Transform(RunProfilePlugInConfigurationViewInformation sourceValue)
        {
            // new Guid throws on a null or malformed string, while values produced by the
            // factory's Guid.ToString parse back unchanged.
            var runProfileConfiguration = new RunProfileConfiguration()
                {
                    ManagementAgentId = new Guid(sourceValue.ManagementAgentGuid),
                    AgentId = sourceValue.AgentId,
                    RunProfileId = new Guid(sourceValue.RunProfileId),
                };

            // This uses the XML adapter created once in the constructor.
            var xmlElement = _RunProfileConfigurationToXmlAdapter.Transform(
                runProfileConfiguration);

            var operationConfigurationInformation = new OperationConfigurationInformation(
                sourceValue.OperationListId,
                sourceValue.OperationId,
                sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.RunProfile",
                xmlElement);

            // This copies Retries, RetryWait, SuccessAction and FailureAction.
            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // The factory takes AgentId from Agents rather than from the XML, so this entry is
            // what restores the selected agent.
            operationConfigurationInformation.Agents.Add("Agent", sourceValue.AgentId);

            return operationConfigurationInformation;
        }
    }
}
