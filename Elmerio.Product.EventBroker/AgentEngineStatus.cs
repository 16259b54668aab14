/*
 * Exposes the wrapped agent engine's ChangeId as a read-only status view, forwarding each read to
 * the engine instead of keeping its own copy.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public class AgentEngineStatus : IAgentEngineStatus
    {
        private readonly IAgentEngine _AgentEngine;

        public AgentEngineStatus(IAgentEngine agentEngine)
        {
            _AgentEngine = agentEngine;
        }

        public Guid ChangeId
        {
            get { return _AgentEngine.ChangeId; }
        }
    }
}
