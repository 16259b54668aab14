using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine that keeps the agents (connections to target systems) and executes requests against them.
    /// </summary>
    public interface IAgentEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn, INotificationSink<ITestAgentConnectionMessage>
    {
        /// <summary>
        /// Gets the repository of the agents.
        /// </summary>
        IAgentRepository AgentRepository { get; }

        /// <summary>
        /// Gets all the agents.
        /// </summary>
        IEnumerable<AgentInformation> GetAgents();

        /// <summary>
        /// Gets the agents of the given type.
        /// </summary>
        IEnumerable<AgentInformation> GetAgents(string type);

        /// <summary>
        /// Gets the details of all the agents.
        /// </summary>
        IEnumerable<IAgentInformationDetails> GetAgentDetails();

        /// <summary>
        /// Executes a request against an agent.
        /// </summary>
        XElement ExecuteAgainstAgent(Guid agentId, XElement details);

        /// <summary>
        /// Adds an agent.
        /// </summary>
        void AddAgent(AgentInformation agentInformation);

        /// <summary>
        /// Updates an agent.
        /// </summary>
        void UpdateAgent(AgentInformation agentInformation);

        /// <summary>
        /// Removes an agent.
        /// </summary>
        void RemoveAgent(Guid agentId);
    }
}
