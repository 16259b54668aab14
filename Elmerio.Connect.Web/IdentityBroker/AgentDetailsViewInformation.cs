namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// The details every agent has, as its editor shows them.
    /// </summary>
    public class AgentDetailsViewInformation
    {
        /// <summary>Gets or sets the agent id.</summary>
        public Guid Id { get; set; }

        /// <summary>Gets or sets the agent type (factory name).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
    }
}
