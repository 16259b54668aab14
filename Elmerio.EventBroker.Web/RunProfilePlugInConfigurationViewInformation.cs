namespace Elmerio.EventBroker.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Product.EventBroker;

    /// <summary>
    /// Defines the RunProfilePlugInConfigurationViewInformation class.
    /// </summary>
    public class RunProfilePlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Initializes a new instance of the RunProfilePlugInConfigurationViewInformation class.
        /// </summary>
        public RunProfilePlugInConfigurationViewInformation()
        {
            // Must equal the adapter's fallback and the KnownPlugInOperationViewNamesDictionary
            // key. RunProfileId and ManagementAgentGuid are strings that the adapter parses with
            // new Guid, so any value bound here must be GUID text; the adapter does not read the
            // Applicable collections.
            PlugInName = "Elmerio.EventBroker.PlugIn.RunProfile";
        }

        /// <summary>
        /// Gets or sets the RunProfileId.
        /// </summary>
        public string RunProfileId { get; set; }

        /// <summary>
        /// Gets or sets the ManagementAgentGuid.
        /// </summary>
        public string ManagementAgentGuid { get; set; }

        /// <summary>
        /// Gets or sets the ApplicableRunProfiles.
        /// </summary>
        public Dictionary<string, Guid> ApplicableRunProfiles { get; set; }

        /// <summary>
        /// Gets or sets the ApplicableAgents.
        /// </summary>
        public IEnumerable<IAgentInformation> ApplicableAgents { get; set; }

        /// <summary>
        /// Gets or sets the ApplicableManagementAgents.
        /// </summary>
        public Dictionary<string, Guid> ApplicableManagementAgents { get; set; }

        /// <summary>
        /// Gets or sets the Run profile agent.
        /// </summary> 
        public Guid AgentId { get; set; }
    }
}
