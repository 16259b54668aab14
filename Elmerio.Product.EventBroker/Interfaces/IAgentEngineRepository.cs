using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The agent engine's store of agents, keyed by agent id.
    /// </summary>
    public interface IAgentEngineRepository : IAgentRepository, IAgentRepositoryAccessor
    {
        /// <summary>
        /// Adds the agent.
        /// </summary>
        void AddAgent(AgentInformation agentInformation);

        /// <summary>
        /// Updates the agent.
        /// </summary>
        void UpdateAgent(AgentInformation agentInformation);

        /// <summary>
        /// Removes the agent.
        /// </summary>
        void RemoveAgent(Guid agentId);

        /// <summary>
        /// Gets the read only agents.
        /// </summary>
        IDictionary<string, AgentInformation> ReadOnlyAgents { get; }

        /// <summary>
        /// Clears the repository.
        /// </summary>
        void ClearRepository();
    }
}
