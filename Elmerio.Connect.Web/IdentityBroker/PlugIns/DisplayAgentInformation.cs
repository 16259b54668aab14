namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which agent a type-specific agent page shows.
    /// </summary>
    public class DisplayAgentInformation
    {
        /// <summary>Gets or sets the agent id.</summary>
        public Guid AgentId { get; set; }
    }
}
