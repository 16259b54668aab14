/*
 * Job that, on each Run, sends one connection-test notification for each agent the repository
 * holds, leaving the testing itself to subscribed sinks.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class TestAllAgentConnectionsJob : IJob
    {
        private readonly IAgentEngineRepository _AgentEngineRepository;
        private readonly INotificationMessageService _MessageService;

        public TestAllAgentConnectionsJob(IAgentEngineRepository agentEngineRepository, INotificationMessageService messageService)
        {
            if (agentEngineRepository == null)
            {
                throw new ArgumentNullException("agentEngineRepository");
            }
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            _AgentEngineRepository = agentEngineRepository;
            _MessageService = messageService;
        }

        public void Run()
        {
            // The agents are read again on each Run, so newly added agents are included; an empty
            // repository sends nothing. The explicit type argument sends each message under the
            // ITestAgentConnectionMessage interface type.
            _AgentEngineRepository.ReadOnlyAgents.Values.Visit(
                agent => _MessageService.NotifyRegisteredSinksOfMessage<ITestAgentConnectionMessage>(new TestAgentConnectionMessage(agent.Id)));
        }
    }
}
