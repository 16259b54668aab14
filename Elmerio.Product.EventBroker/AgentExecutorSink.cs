/*
 * Receives execute-against-agent notifications and runs the carried XML request against every
 * agent whose plug-in name matches, then reports the outcome as log-entry notifications on the
 * same message service. The constructor subscribes the instance and Dispose unsubscribes it, so a
 * sink that is never disposed keeps receiving messages. Each agent's execution and its logging are
 * passed to WaitOnMutex on the one Mutex this instance owns. A failure for one agent is caught and
 * logged inside that callback, so it does not escape Notify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    public class AgentExecutorSink : IAgentExecutorSink
    {
        private const string LogEntrySource = "Agent Engine";
        private const string RequestNameAttributeName = "requestName";

        /// <summary>
        /// Fifty dashes that divide the error text from the exception details in logged failures.
        /// </summary>
        private static readonly string ExceptionMessageSeperator = new string('-', 50);

        /// <summary>
        /// One Mutex per sink, shared by every Notify call and every agent it handles.
        /// </summary>
        private readonly Mutex _Mutex = new Mutex();
        private readonly INotificationMessageService _MessageService;
        private readonly IAgentEngineRepository _AgentRepository;

        public AgentExecutorSink(INotificationMessageService messageService, IAgentEngineRepository agentRepository)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            if (agentRepository == null)
            {
                throw new ArgumentNullException("agentRepository");
            }
            _MessageService = messageService;
            _AgentRepository = agentRepository;

            // The sink is live as soon as it is constructed, so its dependencies must be ready
            // before the constructor finishes.
            _MessageService.Subscribe(this);
        }

        // Dispatches the requests to the appropriate agent
        public void Notify(IExecuteAgainstAgentNotificationMessage message)
        {
            // The LINQ query is lazy, so the repository's agents are read only when Visit
            // enumerates them; no match means nothing runs and nothing is logged.
            var memberredAgents = GetAffectedAgents(message.AgentPlugInName);

            memberredAgents.Visit(agent =>
            {
                _Mutex.WaitOnMutex(() =>
                                       {
                                           try
                                           {
                                               _AgentRepository.ExecuteAgainstAgent(agent.Id, message.Request);
                                               // Logged only if ExecuteAgainstAgent returned
                                               // without throwing; a throw from this logging call
                                               // also lands in the catch below.
                                               LogMessage(SeverityType.Information,
                                                          string.Format(
                                                              AgentEngineResources.ExecuteAgainstAgentSuccessMessageTemplate,
                                                              message.Request.AttributeValue(RequestNameAttributeName),
                                                              agent.Name));
                                           }
                                           catch (Exception exception)
                                           {
                                               // Catching every exception keeps one agent's failure
                                               // from reaching the caller, and it is recorded as an
                                               // Error entry naming the agent and the request's
                                               // requestName attribute.
                                               LogException(exception,
                                                            string.Format(AgentEngineResources.ErrorRunningScheduledAgentJobErrorMessageTemplate,
                                                                          agent.Name,
                                                                          message.Request.AttributeValue(RequestNameAttributeName)));
                                           }
                                       });
            });
        }

        public void Dispose()
        {
            _MessageService.Unsubscribe(this);
        }

        private IEnumerable<AgentInformation> GetAffectedAgents(string agentPlugInName)
        {
            // Matches PlugInName by exact, case-sensitive string equality; a null plug-in name
            // matches only agents whose PlugInName is also null.
            return from agent in _AgentRepository.ReadOnlyAgents
                   where agent.Value.PlugInName == agentPlugInName
                   select agent.Value;
        }

        private void LogMessage(SeverityType logSeverity, string logMessage)
        {
            // Timestamps are UTC, and every entry from this sink uses LoggingLevel.Full.
            var logEntry = new LogEntry(DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, LogEntrySource, logSeverity, logMessage,
                                        LoggingLevel.Full);

            _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(logEntry));
        }

        private void LogException(Exception exception, string errorMessage)
        {
            // Produces, for example, "Job failed", a newline, 50 dashes, a newline, "Timeout", a
            // newline, then the stack trace.
            LogMessage(SeverityType.Error,
                       string.Format
                           ("{0}{1}{2}{1}{3}{1}{4}", errorMessage, Environment.NewLine, ExceptionMessageSeperator, exception.Message,
                            exception.StackTrace));
        }
    }
}
