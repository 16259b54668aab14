using System;
using System.Collections.Generic;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The fields shared by the Active Directory change check forms: the agent, the search filter
    /// and the organisational unit searched.
    /// </summary>
    public abstract class ADChangesPlugInConfigurationViewInformationBase : PlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Gets or sets the AD agent the check runs against.
        /// </summary>
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the LDAP filter of the search.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the organisational unit searched.
        /// </summary>
        public string OuName { get; set; }

        /// <summary>
        /// Gets or sets the agents the form offers.
        /// </summary>
        public IEnumerable<IAgentInformation> ApplicableAgents { get; set; }
    }
}
