namespace Elmerio.EventBroker.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Product.EventBroker;

    /// <summary>
    /// IdentityBrokerChangesPlugInConfigurationViewInformation.
    /// </summary>
    public class IdentityBrokerChangesPlugInConfigurationViewInformation
        : PlugInConfigurationInformationViewBase,
          IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Initializes a new instance of the IdentityBrokerChangesPlugInConfigurationViewInformation class.
        /// </summary>
        public IdentityBrokerChangesPlugInConfigurationViewInformation()
        {
            // Must equal the adapter's fallback name and the
            // KnownPlugInOperationViewNamesDictionary key exactly. Required can never fail on the
            // non-nullable AdapterId Guid, so any value check there rests on ValidGuidAttribute.
            PlugInName = "Elmerio.EventBroker.PlugIn.IdentityBroker";
        }

        /// <summary>
        /// Gets or sets the Identity Broker Adapter.
        /// </summary> 
        [Required]
        [ValidGuidAttribute]
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the ApplicableAgents.
        /// </summary>
        public IEnumerable<IAgentInformation> ApplicableAgents { get; set; }

        /// <summary>
        /// Gets or sets the Identity Broker agent.
        /// </summary> 
        public Guid AgentId { get; set; }
    }
}
