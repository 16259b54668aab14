namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The view information of a type-specific agent editor: the details every agent has.
    /// </summary>
    public interface IAgentViewInformation
    {
        /// <summary>
        /// Gets or sets the details every agent has.
        /// </summary>
        AgentDetailsViewInformation AgentDetails { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an existing agent is edited.
        /// </summary>
        bool EditMode { get; set; }
    }
}
