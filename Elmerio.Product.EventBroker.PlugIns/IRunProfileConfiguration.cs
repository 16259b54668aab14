namespace Elmerio.Product.EventBroker
{
    using System;

    /// <summary>
    /// Defines the information that should be stored as part of a 
    /// run profile configuration.
    /// </summary>
    public interface IRunProfileConfiguration
    {
        /// <summary>
        /// Gets or sets ManagementAgentId
        /// </summary>
        Guid ManagementAgentId { get; set; }

        /// <summary>
        /// Gets or sets RunProfileId
        /// </summary>
        Guid RunProfileId { get; set; }

        /// <summary>
        /// Gets Agent Id
        /// </summary>
        Guid AgentId { get; }
    }
}
