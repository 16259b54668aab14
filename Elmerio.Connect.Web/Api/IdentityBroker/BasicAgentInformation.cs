namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The common configuration of an agent (API data contract).
    /// </summary>
    public class BasicAgentInformation
    {
        /// <summary>
        /// Gets or sets the agent identifier.
        /// </summary>
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the agent type (factory name).
        /// </summary>
        public string Type { get; set; }
    }
}
