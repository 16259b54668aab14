/*
 * Form model for the outgoing plug-in: the chosen agent and management agent, plus collections of
 * applicable agents and management agents.
 */
using System;
using System.Collections.Generic;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class OutgoingPendingPlugInConfigurationViewInformation : PlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Defaults the plug-in name to the same value the adapter uses when PlugInName is null.
        /// </summary>
        public OutgoingPendingPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.Outgoing";
        }

        #region Properties

        public string ManagementAgentId
        {
            get;
            set;
        }

        public Dictionary<string, Guid> ApplicableManagementAgents
        {
            get;
            set;
        }

        public IEnumerable<IAgentInformation> ApplicableAgents
        {
            get;
            set;
        }

        public Guid AgentId
        {
            get;
            set;
        }

        #endregion Properties
    }
}
