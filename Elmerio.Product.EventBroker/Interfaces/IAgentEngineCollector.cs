using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The management operations of the agent engine.
    /// </summary>
    [ServiceContract]
    public interface IAgentEngineCollector
    {
        /// <summary>
        /// Gets the agents.
        /// </summary>
        [OperationContract]
        IEnumerable<AgentInformation> GetAgents();

        /// <summary>
        /// Gets the agents of type.
        /// </summary>
        [OperationContract]
        IEnumerable<AgentInformation> GetAgentsOfType(string type);

        /// <summary>
        /// Adds the agent.
        /// </summary>
        [OperationContract]
        void AddAgent(AgentInformation agentInformation);

        /// <summary>
        /// Updates the agent.
        /// </summary>
        [OperationContract]
        void UpdateAgent(AgentInformation agentInformation);

        /// <summary>
        /// Removes the agent.
        /// </summary>
        [OperationContract]
        void RemoveAgent(Guid agentId);

        /// <summary>
        /// Executes the against agent.
        /// </summary>
        [OperationContract]
        XElement ExecuteAgainstAgent(Guid agentId, XElement details);
    }
}
