namespace Elmerio.Product.EventBroker
{
    using System;

    /// <summary>
    /// The configuration of the Identity Broker changes plug-in.
    /// </summary>
    public class IdentityBrokerChangesConfiguration : IPlugInRequiringAgentConfiguration
    {
        /// <summary>
        /// Gets or sets the id of the adapter whose changes are checked.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the id of the Identity Broker agent.
        /// </summary>
        public Guid AgentId { get; set; }
    }
}
