namespace Elmerio.EventBroker.Web
{
    using System;

    using PlugIn = Product.EventBroker;
    using Core = ZenmeDor;

    /// <summary>
    /// Defines the RunProfilePluginConfigurationViewFactory class.
    /// <remarks>Use this factory to render the view to create a RunProfile plugin operation.</remarks>
    /// </summary>
    public class RunProfilePluginConfigurationViewFactory
        : PlugIn.RunProfileAttributeBase,
          Core.IPlugInFactory<RunProfilePlugInConfigurationViewInformation, PlugIn.IOperationConfigurationInformation>
    {
        /// <summary>
        /// Runprofile configurationFactory.
        /// </summary>
        readonly 
            PlugIn.RunProfileConfigurationFactory _RunProfileConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the RunProfilePluginConfigurationViewFactory class.
        /// </summary>
        public RunProfilePluginConfigurationViewFactory()
        {
            // Created once per factory and reused for every CreateComponent call.
            _RunProfileConfigurationFactory = new PlugIn.RunProfileConfigurationFactory();
        }

        /// <summary>
        /// Implementation of the IPlug-in factory interface.
        /// This method uses a Elmerio supplied configuration factory
        /// to convert the staged XML configuration into a Elmerio
        /// configuration class. It then matches the Configuration class
        /// to a view information class which is based upon the ECMA standard
        /// configuration pages.
        /// </summary>
        /// <param name="factoryInformation">IOperationConfigurationInformation.</param>
        /// <returns>Configuration view information.</returns>
        public RunProfilePlugInConfigurationViewInformation CreateComponent(PlugIn.IOperationConfigurationInformation factoryInformation)
        {
            // Get the run profile configuration for the management agent id and run profile id
            var runProfileConfiguration =
                _RunProfileConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            
            Guid runProfileAgentId;
            // The result is ignored, so a missing "Agent" entry still loads and AgentId holds
            // whatever the out value gets. The agent is read from this map, even though the
            // adapter also put AgentId into the run profile configuration.
            factoryInformation.Agents.TryGetValue("Agent", out runProfileAgentId);

            // Guid.ToString() gives 32 hex digits in hyphenated 8-4-4-4-12 groups, which new Guid
            // in the adapter parses back, so both string properties round-trip.
            return new RunProfilePlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    ManagementAgentGuid = runProfileConfiguration.ManagementAgentId.ToString(),
                    RunProfileId = runProfileConfiguration.RunProfileId.ToString(),
                    AgentId = runProfileAgentId,
                    PlugInName = factoryInformation.PlugInName,
                    SuccessAction = factoryInformation.SuccessAction,
                    FailureAction = factoryInformation.FailureAction,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait
                };
        }
    }
}
