namespace Elmerio.Product.IdentityBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// The configuration of one agent.
    /// </summary>
    public interface IAgentConfiguration
    {
        /// <summary>
        /// The name of the agent, as shown to users.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The configuration particular to the kind of agent.
        /// </summary>
        XElement Extended { get; }
    }
}
