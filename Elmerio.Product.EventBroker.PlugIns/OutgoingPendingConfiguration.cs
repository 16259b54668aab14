using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>Maintains the configuration for outgoing pending logic.</summary>
    public class OutgoingPendingConfiguration
    {
        /// <summary>Gets or sets the management agent id.</summary>
        /// <value>The management agent id.</value>
        public Guid ManagementAgentId { get; set; }

        /// <summary>Gets or sets the agent id.</summary>
        /// <value>The agent id.</value>
        public Guid AgentId { get; set; }
    }
}
