namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// The configuration of one agent: its identity, the factory that creates it, its names and
    /// the configuration particular to its kind.
    /// </summary>
    public class AgentConfiguration : IAgentConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConfiguration"/> class.
        /// </summary>
        /// <param name="id">The identity of the agent.</param>
        /// <param name="factoryName">The name of the factory that creates the agent.</param>
        /// <param name="displayName">The name of the agent, as shown to users.</param>
        /// <param name="description">The description of the agent.</param>
        /// <param name="extended">The configuration particular to the kind of agent.</param>
        public AgentConfiguration(Guid id, string factoryName, string displayName, string description, XElement extended)
        {
            if (factoryName == null)
            {
                throw new ArgumentNullException("factoryName");
            }

            if (displayName == null)
            {
                throw new ArgumentNullException("displayName");
            }

            if (extended == null)
            {
                throw new ArgumentNullException("extended");
            }

            this.Id = id;
            this.FactoryName = factoryName;
            this.DisplayName = displayName;
            this.Description = description;
            this.Extended = extended;
        }

        /// <summary>
        /// The identity of the agent.
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// The name of the factory that creates the agent.
        /// </summary>
        public string FactoryName { get; }

        /// <summary>
        /// The name of the agent, as shown to users.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// The description of the agent.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// The configuration particular to the kind of agent.
        /// </summary>
        public XElement Extended { get; }
    }
}
