/*
 * Rebuilds the outgoing plug-in form from stored check operation configuration, the reverse of the
 * view adapter. The XML configuration is parsed for the management agent id, and the agent id is
 * looked up under "Agent". The operation id, plug-in name and retry settings are copied across.
 */
using System;
using Elmerio.Product.EventBroker;
using ZenmeDor;

namespace Elmerio.EventBroker.Web
{
    public class OutgoingPendingPlugInConfigurationViewFactory : OutgoingPendingAttributeBase, IPlugInFactory<OutgoingPendingPlugInConfigurationViewInformation, ICheckOperationConfigurationInformation>
    {
        #region Fields

        private readonly OutgoingPendingConfigurationFactory _OutgoingPendingConfigurationFactory;
        

        #endregion Fields

        #region Constructors

        public OutgoingPendingPlugInConfigurationViewFactory()
        {
            _OutgoingPendingConfigurationFactory = new OutgoingPendingConfigurationFactory();
        }

        #endregion Constructors

        #region Methods

        public OutgoingPendingPlugInConfigurationViewInformation CreateComponent(ICheckOperationConfigurationInformation factoryInformation)
        {
            var outgoingPendingConfiguration = _OutgoingPendingConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            Guid agentId;

            // The lookup result is ignored, so a configuration without an agent entry still
            // produces a form.
            factoryInformation.Agents.TryGetValue("Agent", out agentId);

            return new OutgoingPendingPlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    PlugInName = factoryInformation.PlugInName,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait,
                    AgentId = agentId,
                    ManagementAgentId = outgoingPendingConfiguration.ManagementAgentId.ToString()
                };
        }

        #endregion Methods
    }
}
