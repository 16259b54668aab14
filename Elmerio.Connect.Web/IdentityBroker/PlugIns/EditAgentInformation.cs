namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which agent a type-specific agent form edits.
    /// </summary>
    public class EditAgentInformation
    {
        /// <summary>Gets or sets the agent id.</summary>
        public Guid AgentId { get; set; }
    }
}
