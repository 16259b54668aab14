namespace Elmerio.Product.EventBroker
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///  View information for Agent Integration for Identity Broker, used to communicate with FIM 2010 Identity Broker
    /// </summary>
    public class IdentityBrokerAgentViewInformation : AgentViewInformationBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityBrokerAgentViewInformation"/> class.
        /// </summary>
        public IdentityBrokerAgentViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.Agent.IdentityBroker";
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>        
        public Guid Id { get; set; }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required(ErrorMessageResourceName = "AgentNameRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the end point address that is to be used when communicating with FIM 2010.
        /// </summary>
        /// <value>
        /// The end point address.
        /// </value>
        [Required(ErrorMessageResourceName = "EndPointAddressRequiredMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        [ValidUri]
        public Uri EndPointAddress { get; set; }

        /// <summary>
        /// Gets or sets the name of the management studio endpoint configuration that is to be used when communicating with FIM 2010.
        /// </summary>
        /// <value>
        /// The name of the management studio endpoint configuration.
        /// </value>
        [Required(ErrorMessageResourceName = "EndPointConfigurationNameRequiredMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string ManagementStudioEndPointConfigurationName { get; set; }

        /// <summary>
        /// Gets or sets the name of the changes endpoint configuration that is to be used when communicating with FIM 2010.
        /// </summary>
        /// <value>
        /// The name of the changes endpoint configuration.
        /// </value>
        [Required(ErrorMessageResourceName = "EndPointConfigurationNameRequiredMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string ChangesEndPointConfigurationName { get; set; }
    }
}
