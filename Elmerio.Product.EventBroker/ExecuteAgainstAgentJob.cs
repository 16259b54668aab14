/*
 * A job that does no agent work itself: each Run wraps the stored plug-in name and XML request in
 * a notification and broadcasts it, leaving execution to subscribed sinks.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    internal class ExecuteAgainstAgentJob : IExecuteAgainstAgentJob
    {
        private readonly INotificationMessageService _MessageService;
        private readonly string _AgentPlugInName;
        private readonly XElement _Request;

        public ExecuteAgainstAgentJob(INotificationMessageService messageService, string agentPlugInName, XElement request)
        {
            if (messageService == null)
            {
                throw new System.ArgumentNullException("messageService");
            }
            if (request == null)
            {
                throw new System.ArgumentNullException("request");
            }
            _MessageService = messageService;
            // The plug-in name is not checked, so a null value reaches sinks unchanged.
            _AgentPlugInName = agentPlugInName;
            _Request = request;
        }

        public void Run()
        {
            // Each Run builds a new message, but every message refers to the same XElement object,
            // so a sink that changes it affects later runs.
            var message = new ExecuteAgainstAgentNotificationMessage(_AgentPlugInName, _Request);

            _MessageService.NotifyRegisteredSinksOfMessage(message);
        }
    }
}
