using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// An implementation of the IAgentEngineCollector interface which delegates the execution to the
    /// supplied agent engine.
    /// </summary>
    public class AgentEngineCollector : IAgentEngineCollector
    {
        /// <summary>
        /// All calls are passed straight to this engine. No logic of its own is added here.
        /// </summary>
        private readonly IAgentEngine _AgentEngine;

        /// <summary>
        /// Constructor. Constructs an instance of the AgentEngineCollector for the supplied agent engine.
        /// </summary>
        /// <param name="agentEngine">The agent engine to collect information from.</param>
        public AgentEngineCollector(IAgentEngine agentEngine)
        {
            if (agentEngine == null)
            {
                throw new ArgumentNullException("agentEngine");
            }
            _AgentEngine = agentEngine;
        }

        /// <summary>
        /// The agent engine that the IAgentEngineCollector implementations will delegate to.
        /// </summary>
        public IAgentEngine AgentEngine
        {
            get { return _AgentEngine; }
        }

        /// <summary>
        /// Provides the detailed information of the agent engines registered agents to the caller.
        /// </summary>
        /// <returns>An IEnumerable of the current agent informations registered with the underlying agent engine.</returns>
        public IEnumerable<AgentInformation> GetAgents()
        {
            // Returns whatever the engine returns; no copy or filter is applied at this level.
            IEnumerable<AgentInformation> agents = _AgentEngine.GetAgents();
            return agents;
        }

        /// <summary>
        /// The the notification sinks detailed information of the agent engines registered agents of the specific type.
        /// </summary>
        /// <param name="type">The type of agents to retrieve from the agent engine.</param>
        /// <returns>An IEnumerble of agent information instances of the agent engines currently registered agents.</returns>
        public IEnumerable<AgentInformation> GetAgentsOfType(string type)
        {
            // The filter is on exact, case-sensitive equality with the plug-in name.
            return _AgentEngine.GetAgents(type);
        }

        /// <summary>
        /// Add the supplied agent informations registered agents to the agent engine.
        /// </summary>
        /// <param name="agentInformation">The agent information for the agent to add to the agent engine.</param>
        public void AddAgent(AgentInformation agentInformation)
        {
            // Licence violations and duplicate-name errors from the engine pass through to the
            // caller unchanged.
            _AgentEngine.AddAgent(agentInformation);
        }

        /// <summary>
        /// Update the supplied agent informations registered agents in the agent engine.
        /// </summary>
        /// <param name="agentInformation">The agent information for the agent to update in the agent engine.</param>
        public void UpdateAgent(AgentInformation agentInformation)
        {
            _AgentEngine.UpdateAgent(agentInformation);
        }

        /// <summary>
        /// Delete agent information from agent informations registered agents in the agent engine.
        /// </summary>
        /// <param name="agentId">The id of the agent information to remove.</param>
        public void RemoveAgent(Guid agentId)
        {
            _AgentEngine.RemoveAgent(agentId);
        }

        /// <summary>
        /// Execute the details document against a specific agent engine plugin.
        /// </summary>
        /// <param name="agentId">The id of the agent to execute the details against.</param>
        /// <param name="details">the details to execute against a specific agent engine plugin.</param>
        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            // Throws if the agent id is not registered or the details are null.
            return _AgentEngine.ExecuteAgainstAgent(agentId, details);
        }
    }
}
