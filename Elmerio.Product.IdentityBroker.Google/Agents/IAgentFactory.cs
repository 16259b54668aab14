namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Creates agents of one kind from their configuration.
    /// </summary>
    public interface IAgentFactory
    {
        /// <summary>
        /// The fixed name of the kind of agent the factory creates.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The name of the kind of agent, as shown to users.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Creates an agent from its configuration.
        /// </summary>
        IAgent CreateComponent(IAgentConfiguration factoryInformation);
    }
}
