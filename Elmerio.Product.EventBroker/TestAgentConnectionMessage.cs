/*
 * Notification that identifies by id one agent whose connection should be tested; the id is fixed
 * at construction.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class TestAgentConnectionMessage : ITestAgentConnectionMessage
    {
        public TestAgentConnectionMessage(Guid agentId)
        {
            AgentId = agentId;
        }

        public Guid AgentId { get; private set; }
    }
}
