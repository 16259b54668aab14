/*
 * Turns the outgoing plug-in form into check operation configuration. The agent id and management
 * agent id become an outgoing pending configuration, which a second adapter serialises to XML.
 * That XML is wrapped with the operation list id, the operation id and the plug-in name. The base
 * plug-in attributes and the agent reference are then added.
 */
using System;
using Elmerio.Product.EventBroker;
using ZenmeDor;

namespace Elmerio.EventBroker.Web
{
    public class OutgoingPendingPlugInConfigurationViewAdapter : OutgoingPendingAttributeBase, IValueAdapter<ICheckOperationConfigurationInformation, OutgoingPendingPlugInConfigurationViewInformation>
    {
        #region Fields

        private readonly OutgoingPendingConfigurationToXmlAdapter _OutgoingPendingConfigurationToXmlAdapter;


        #endregion Fields

        #region Constructors

        public OutgoingPendingPlugInConfigurationViewAdapter()
        {
            _OutgoingPendingConfigurationToXmlAdapter = new OutgoingPendingConfigurationToXmlAdapter();
        }

        #endregion Constructors

        #region Methods

        public ICheckOperationConfigurationInformation Transform(OutgoingPendingPlugInConfigurationViewInformation sourceValue)
        {
            var outgoingPendingConfiguration = new OutgoingPendingConfiguration
                                                   {
                                                       AgentId = sourceValue.AgentId,
                                                       ManagementAgentId = new Guid(sourceValue.ManagementAgentId)
                                                   };

            var configurationXml = _OutgoingPendingConfigurationToXmlAdapter.Transform(outgoingPendingConfiguration);

            var configuration = new CheckOperationConfigurationInformation(sourceValue.OperationListId,
                                                                           sourceValue.OperationId,
                                                                           sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.Outgoing",
                                                                           configurationXml);

            configuration.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // Stored under the key "Agent", which the view factory reads back when it rebuilds the
            // form.
            configuration.Agents.Add("Agent", sourceValue.AgentId);

            return configuration;
        }

        #endregion Methods
    }
}
