namespace Elmerio.Product.EventBroker
{
    using System;

    /// <summary>
    /// Defines the structure of the run profile configuration.
    /// </summary>
    public class RunProfileConfiguration : IRunProfileConfiguration
    {
        /// <summary>
        /// Gets or sets ManagementAgentId
        /// </summary>
        public Guid ManagementAgentId { get; set; }

        /// <summary>
        /// Gets or sets RunProfileId
        /// </summary>
        public Guid RunProfileId { get; set; }

        /// <summary>
        /// Gets or sets AgentId
        /// </summary>
        public Guid AgentId { get; set; }
    }
}
