namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The engine that holds the agent factories plug-ins register.
    /// </summary>
    public interface IAgentEngine
    {
        /// <summary>
        /// Registers an agent factory under its name.
        /// </summary>
        void AddAgentFactory(IAgentFactory factory);
    }
}
