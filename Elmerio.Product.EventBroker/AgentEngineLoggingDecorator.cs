using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    ///   The agent engine logging decorator encapsulates all the functionality the agent engine 
    ///   exposes, while adding heightened levels of logging to the decorated agent engine.
    /// </summary>
    public class AgentEngineLoggingDecorator
        : IAgentEngine, INotificationSink<ITestAgentConnectionMessage>
    {
        #region Public/Protected Constructors
        /// <summary>
        /// This source name is used on every entry this decorator writes.
        /// </summary>
        private const string LogEntrySource = "Agent Engine";

        private readonly IAgentEngine _DecoratedEngine;
        private readonly INotificationMessageService _MessageService;

        public AgentEngineLoggingDecorator(IAgentEngine agentEngine, INotificationMessageService messageService)
        {
            if (agentEngine == null)
            {
                throw new ArgumentNullException("agentEngine");
            }
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            _DecoratedEngine = agentEngine;
            _MessageService = messageService;
        }
        #endregion

        #region IAgentEngine Implementations
        /// <summary>
        ///   The current state of the agent engine.
        /// </summary>
        public EngineState State
        {
            get { return _DecoratedEngine.State; }
        }

        /// <summary>
        ///   Retrieve the id that uniquely identifies the current configuration of the agent engine.
        /// </summary>
        public Guid ChangeId
        {
            get { return _DecoratedEngine.ChangeId; }
        }

        public void Dispose()
        {
            _DecoratedEngine.Dispose();
        }

        /// <summary>
        ///   Initializes the agent engine.
        ///   This is called after the engine has been constructed but before it is started.
        /// </summary>
        public void Initialize()
        {
            _DecoratedEngine.Initialize();
        }

        /// <summary>
        ///   Starts the agent engine.
        ///   Calling this will permit the engine to execute against any agents currently
        ///   in the registry. After this is called Initialize must be called again to process new agents.
        /// </summary>
        public void Start()
        {
            _DecoratedEngine.Start();
        }

        /// <summary>
        ///   Stops the agent engine. After this is called the engine can still be accessed using GetAgents and GetAgents(string)
        ///   but agents will not respond to ExecuteAgainstAgent requests because they are removed from the agent engines repository.
        /// </summary>
        public void Stop()
        {
            _DecoratedEngine.Stop();
        }

        /// <summary>
        /// Every wrapped call logs its failure and then rethrows with throw, which keeps the
        /// original stack trace for the caller.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgents()
        {
            try
            {
                // The engine returns a snapshot array, so no exception can come from enumerating
                // the result later outside this try.
                return _DecoratedEngine.GetAgents();
            }
            catch (Exception exception)
            {
                LogException(exception, AgentEngineResources.GetAgentsErrorMessage);
                throw;
            }
        }

        public IEnumerable<AgentInformation> GetAgents(string type)
        {
            try
            {
                // The returned Where is deferred and runs over an array. Unless the predicate
                // throws, errors during enumeration are not logged here.
                return _DecoratedEngine.GetAgents(type);
            }
            catch (Exception exception)
            {
                LogException(exception, AgentEngineResources.GetAgentsErrorMessage);
                throw;
            }
        }

        public IEnumerable<IAgentInformationDetails> GetAgentDetails()
        {
            try
            {
                return _DecoratedEngine.GetAgentDetails();
            }
            catch (Exception exception)
            {
                LogException(exception, AgentEngineResources.GetAgentsErrorMessage);
                throw;
            }
        }

        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            try
            {
                return _DecoratedEngine.ExecuteAgainstAgent(agentId, details);
            }
            catch (Exception exception)
            {
                LogException(exception, string.Format(AgentEngineResources.ExecuteAgainstAgentErrorMessage, agentId));
                throw;
            }
        }

        public void AddAgent(AgentInformation agentInformation)
        {
            try
            {
                // A success entry is written only if the add returns. A licence refusal reaches
                // the catch and is logged at Error level.
                _DecoratedEngine.AddAgent(agentInformation);
                LogMessage(SeverityType.Information,
                           string.Format(AgentEngineResources.AddAgentSuccessMessage, agentInformation.Name, agentInformation.PlugInName));
            }
            catch (Exception exception)
            {
                LogException(exception, AgentEngineResources.AddAgentErrorMessage);
                throw;
            }
        }

        public void UpdateAgent(AgentInformation agentInformation)
        {
            try
            {
                _DecoratedEngine.UpdateAgent(agentInformation);
                string logMessage = string.Format(AgentEngineResources.AgentUpdatedLogMessageTemplate, agentInformation.Name, agentInformation.PlugInName);
                LogMessage(SeverityType.Information, logMessage);
            }
            catch (Exception exception)
            {
                LogException(exception, AgentEngineResources.UpdateAgentErrorMessage);
                throw;
            }
        }

        public void RemoveAgent(Guid agentId)
        {
            try
            {
                // A success entry is logged even when the id was not registered, because the
                // repository's remove does not report that case.
                _DecoratedEngine.RemoveAgent(agentId);
                string logMessage = string.Format(AgentEngineResources.AgentDeletedLogMessageTemplate, agentId);
                LogMessage(SeverityType.Information, logMessage);
            }
            catch (Exception exception)
            {
                LogException(exception, AgentEngineResources.RemoveAgentErrorMessage);
                throw;
            }
        }

        public IAgentRepository AgentRepository
        {
            get { return _DecoratedEngine.AgentRepository; }
        }
        #endregion

        #region Public/Protected Methods
        private void LogMessage(SeverityType logSeverity, string logMessage)
        {
            ILogEntry logEntry = new LogEntry(DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, LogEntrySource
                                                  , logSeverity, logMessage, LoggingLevel.Recommended);
            _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>
                (new LogEntryNotification(logEntry));
        }

        private void LogException(Exception exception, string errorMessage)
        {
            // The full exception text, including the stack, goes on a new line after the message.
            LogMessage(SeverityType.Error, string.Format("{0}{1}{2}", errorMessage, Environment.NewLine, exception));
        }

        #endregion

        #region INotificationSink Implementations

        /// <summary>
        /// Forwards to the wrapped engine so it still runs the connection test; the test itself is
        /// not logged here.
        /// </summary>
        public void Notify(ITestAgentConnectionMessage message)
        {
            _DecoratedEngine.Notify(message);
        }
        #endregion
    }
}
