using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elmerio.Notification;
using ZenmeDor;
using ZenmeDor.Extension;
using Visitor = ZenmeDor.Visitor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The agent engine encapsulates all the functionality of an agent. Agent configuration can by dynamically added
    /// and removed, agents requests can be executed and details of registered agents can be retrieved.
    /// </summary>
    public partial class AgentEngine
        : IAgentEngine, INotificationSink<ITestAgentConnectionMessage>,IDisposable
    {
        /// <summary>
        /// Recurring interval for testing all agent connections, used unless the engine
        /// configuration carries a testConnections attribute.
        /// </summary>
        private static readonly TimeSpan DefaultTestConnectionsTime = new TimeSpan(0, 0, 15, 0);
        private const string EngineName = "AgentEngine";
        private const string TestConnectionsAttributeName = "testConnections";
        private const string AgentConfigurationElementName = "AgentConfigurations";

        private readonly IAgentEngineRepository _AgentEngineRepository;
        private readonly IValueAdapter<XElement, AgentInformation> _AgentInformationAdapter;
        private readonly IConfigurationChangedExecutor _ConfigurationChangedExecutor;
        private readonly IConfigurationEngine _ConfigurationEngine;
        private readonly ILicensingEngine _LicensingEngine;
        private readonly ILogWriter _LogWriter;
        private readonly INotificationMessageService _MessageService;
        private readonly IScheduleComposite _Scheduler;
        /// <summary>
        /// Recurring two-hour timing for the refresh request sent to agents of the FIM plug-in
        /// type.
        /// </summary>
        private readonly ZenmeDor.Extension.ITiming _DailyFIMAgentRefreshTiming = new RecurringTimespanTiming(Guid.NewGuid(), TimeSpan.FromHours(2));
        /// <summary>
        /// Replaced with a new Guid after every add, update or remove, so callers can tell that the
        /// configuration has changed.
        /// </summary>
        private Guid _ChangeId;
        private TimeSpan _TestConnectionsTime = DefaultTestConnectionsTime;
        private readonly FIMAgentRefreshRequestAdapter _FIMAgentRefreshRequestAdapter;
        //Used to prevent the garbage collector collecting the executor
        private readonly AgentExecutorSink _AgentExecutor;

        /// <summary>
        /// Every dependency except the scheduler is null-checked here; a null scheduler only fails
        /// later, when Initialize adds schedules.
        /// </summary>
        public AgentEngine(IConfigurationEngine configurationEngine, ILicensingEngine licensingEngine,
                           INotificationMessageService messageService, IStoredValuesEngine storedValuesEngine, IScheduleComposite scheduler)
        {
            if (configurationEngine == null)
            {
                throw new ArgumentNullException("configurationEngine");
            }
            if (licensingEngine == null)
            {
                throw new ArgumentNullException("licensingEngine");
            }
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            if (storedValuesEngine == null)
            {
                throw new ArgumentNullException("storedValuesEngine");
            }
            _ConfigurationEngine = configurationEngine;
            _LicensingEngine = licensingEngine;
            _MessageService = messageService;
            _Scheduler = scheduler;
            _LogWriter = new NotificationLogWriter(_MessageService);
            _ConfigurationChangedExecutor = new AgentEngineConfigurationChangedExecutor(_MessageService);
            _AgentInformationAdapter = new AgentInformationAdapter();

            _AgentEngineRepository = new AgentEngineRepository(storedValuesEngine, messageService, _LogWriter);
            _AgentExecutor = new AgentExecutorSink(_MessageService, _AgentEngineRepository);
            // Subscribes this engine to test-connection messages, so the repository's add and
            // update notifications come back to Notify below. Dispose unsubscribes.
            _MessageService.Subscribe(this);
            State = EngineState.Stopped;
            _FIMAgentRefreshRequestAdapter = new FIMAgentRefreshRequestAdapter();
        }
        
        /// <summary>
        /// The current state of the engine.
        /// </summary>
        public EngineState State { get; private set; }

        /// <summary>
        /// Retrieve the current list of agent configurations.
        /// </summary>
        /// <returns>An IEnumerable of AgentInformation instances.</returns>
        public IEnumerable<AgentInformation> GetAgents()
        {
            // ToArray takes a snapshot, so callers never enumerate the live repository while
            // agents are added or removed.
            return _AgentEngineRepository.ReadOnlyAgents.Values.ToArray();
        }

        /// <summary>
        /// Retrieve the an enumerable list of agent configurations of a specific type.
        /// </summary>
        /// <param name="type">The type of agents to retrieve from the engine.</param>
        /// <returns>An IEnumerable of AgentInformation instances of the specified type.</returns>
        public IEnumerable<AgentInformation> GetAgents(string type)
        {
            // The snapshot is taken before filtering. The Where is deferred but runs over the
            // copied array, not the repository.
            return _AgentEngineRepository.ReadOnlyAgents.Values.ToArray().Where(agent => agent.PlugInName == type);
        }

        /// <summary>
        /// Retrieve the new instances of agent information for each agent currently registered in the engine.
        /// </summary>
        /// <returns>An enumerable of IAgentInformationDetails instances representing the information details of
        /// all the registered agents.
        /// </returns>
        public IEnumerable<IAgentInformationDetails> GetAgentDetails()
        {
            return _AgentEngineRepository.ReadOnlyAgents.Values.Cast<IAgentInformationDetails>().ToArray();
        }

        /// <summary>
        /// Execute a request against an agent for the specified details.
        /// </summary>
        /// <param name="agentId">The unique Id for the agent to execute the request.</param>
        /// <param name="details">An XElement representing the request details.</param>
        /// <returns>An XElement response document encapsulating the response from the agent.</returns>
        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            return _AgentEngineRepository.ExecuteAgainstAgent(agentId, details);
        }

        /// <summary>
        /// Add an agent configuration to the agent engine.
        /// </summary>
        /// <param name="agentInformation">Describes the configuration of the agent to add.</param>
        public void AddAgent(AgentInformation agentInformation)
        {
            int? totalAgentLimit = _LicensingEngine.LicenseSummary.TotalAgentsLimit;
            // A null limit means the licence sets no total cap. The check runs before the add, so
            // with a limit of 5 a sixth add is refused when 5 agents already exist.
            if (totalAgentLimit != null && _AgentEngineRepository.ReadOnlyAgents.Count() >= totalAgentLimit.Value)
            {
                throw new ElmerioLicenseViolationException(string.Format(AgentEngineResources.TotalAgentsLimitViolationMessageTemplate, totalAgentLimit.Value));
            }

            string agentType = agentInformation.PlugInName;
            var restrictedAgents = _LicensingEngine.LicenseSummary.RestrictedAgents;
            // Only plug-in types listed in the licence are capped. With a limit of 2 for a type, a
            // third agent of that type is refused.
            if (restrictedAgents.ContainsKey(agentType) &&
                _AgentEngineRepository.ReadOnlyAgents.Where(agent => agent.Value.PlugInName == agentType).Count() >=
                restrictedAgents[agentType])
            {
                throw new ElmerioLicenseViolationException(string.Format(AgentEngineResources.AgentTypeLimitViolationMessage, agentType));
            }
            // The repository change runs inside ConfigurationChanged, so the change id, the
            // configuration broadcast and the alerts always follow it.
            Action action = () => _AgentEngineRepository.AddAgent(agentInformation);
            ConfigurationChanged(action);
        }

        /// <summary>
        /// Update an agent configuration in the agent engine.
        /// </summary>
        /// <param name="agentInformation">Describes the configuration of the agent to update.</param>
        public void UpdateAgent(AgentInformation agentInformation)
        {
            Action action = () => _AgentEngineRepository.UpdateAgent(agentInformation);
            ConfigurationChanged(action);
        }

        /// <summary>
        /// Remove an agent configuration from the agent engine.
        /// </summary>
        /// <param name="agentId">The unique id for the agent configuration to remove from the agent engine.</param>
        public void RemoveAgent(Guid agentId)
        {
            Action action = () => _AgentEngineRepository.RemoveAgent(agentId);
            ConfigurationChanged(action);
        }

        /// <summary>
        /// Returns a reference to the agent repository.
        /// </summary>
        public IAgentRepository AgentRepository
        {
            get { return _AgentEngineRepository; }
        }

        public void Dispose()
        {
            _AgentExecutor.Dispose();
            _MessageService.Unsubscribe(this);
        }

        /// <summary>
        /// Initializes the agent engine. This is called after the engine has been constructed but before it is started.
        /// </summary>
        public void Initialize()
        {
            #region Recurring FIMAgentRefresh
            // Builds the same refresh request that Start sends once, and schedules it to repeat on
            // the two-hour timing.
            XElement dailyFIMAgentRefreshRequest = _FIMAgentRefreshRequestAdapter.Transform(new FIMAgentRefreshRequest());

            var dailyFIMAgentRefreshJob = new ExecuteAgainstAgentJob(_MessageService
                                                                     , "Elmerio.EventBroker.Agent.FIM"
                                                                     , dailyFIMAgentRefreshRequest);

            _Scheduler.Add(new Schedule(dailyFIMAgentRefreshJob, _DailyFIMAgentRefreshTiming));
            #endregion

            #region Test all agent connections recurring timer
            var testAllAgentConnectionsJob = new TestAllAgentConnectionsJob(_AgentEngineRepository, _MessageService);
            // The interval is read from the configuration before the timer is built; a missing
            // testConnections attribute falls back to the 15-minute default.
            _TestConnectionsTime = _ConfigurationEngine.RetrieveConfiguration(SingletonBase<AgentEnginePlugInKey, AgentEnginePlugInKey>.Instance)
                .Root.AttributeTimeSpanValue(TestConnectionsAttributeName, DefaultTestConnectionsTime);
            ZenmeDor.Extension.ITiming testConnectionsTimer = new RecurringTimespanTiming(Guid.NewGuid(), _TestConnectionsTime);
            
            _Scheduler.Add(new Schedule(testAllAgentConnectionsJob, testConnectionsTimer));
            #endregion
        }

        /// <summary>
        /// Starts the agent engine. Calling this will permit the engine to execute against any agents currently
        /// in the registry. After this is called Initialize must be called again to process new agents.
        /// </summary>
        public void Start()
        {
            // Running Start a second time does nothing until Stop returns the state to
            // Stopped, so agents are not loaded twice.
            if (State == EngineState.Stopped)
            {
                // Agents are loaded before the FIM refresh is sent, so that request can find its
                // target agents.
                PopulateAgentRepository();

                XElement getFIMAgentEntitiesRequest = _FIMAgentRefreshRequestAdapter.Transform(new FIMAgentRefreshRequest());
                var executeAgainstAgentNotificationMessage = new ExecuteAgainstAgentNotificationMessage(
                                                                        "Elmerio.EventBroker.Agent.FIM",
                                                                        getFIMAgentEntitiesRequest);
                _MessageService.NotifyRegisteredSinksOfMessage<IExecuteAgainstAgentNotificationMessage>(executeAgainstAgentNotificationMessage);
                State = EngineState.Started;
            }
        }

        /// <summary>
        /// Stops the agent engine. After this is called the engine can still be accessed using GetAgents and GetAgents(string)
        /// but agents will not respond to ExecuteAgainstAgent requests because they are removed from the agent engines repository.
        /// </summary>
        public void Stop()
        {
            if (State == EngineState.Started)
            {
                // Clears the agents but leaves the scheduled jobs in place.
                _AgentEngineRepository.ClearRepository();
                State = EngineState.Stopped;
            }
        }

        /// <summary>
        /// Retrieve the id that uniquely identifies the current configuration of the agent engine.
        /// </summary>
        public Guid ChangeId
        {
            get { return _ChangeId; }
        }

        private void PopulateAgentRepository()
        {
            XDocument configuration = _ConfigurationEngine.RetrieveConfiguration(SingletonBase<AgentEnginePlugInKey, AgentEnginePlugInKey>.Instance);
            XElement engineConfigurationElement = configuration.Root;
            _ChangeId = engineConfigurationElement.AttributeChangeId();
            // A missing testConnections attribute falls back to the 15-minute default.
            _TestConnectionsTime = engineConfigurationElement.AttributeTimeSpanValue(TestConnectionsAttributeName, DefaultTestConnectionsTime);
            IAgentConfigurationGenerator agentConfigurationGenerator = new AgentConfigurationGenerator(new AgentInformationFactory());
            var agents = agentConfigurationGenerator.CreateComponent(engineConfigurationElement.Element(AgentConfigurationElementName));
            // Each agent is added through the repository. This sends a test-connection message for
            // it, but licence checks and the configuration broadcast are skipped.
            Visitor.Visit(agents, agentInformation => _AgentEngineRepository.AddAgent(agentInformation));
            CheckForAlerts();
        }

        private void ConfigurationChanged(Action action)
        {
            // The action runs first. If it throws, the change id, broadcast and alerts are all
            // skipped.
            action();
            _ChangeId = Guid.NewGuid();
            XDocument configuration = GenerateEngineConfiguration();
            _ConfigurationChangedExecutor.Send(configuration);
            CheckForAlerts();
        }

        private void CheckForAlerts()
        {
            // One of the two alerts is raised on every check, so alert sinks always hold the
            // current state of whether a FIM agent exists.
            if (!_AgentEngineRepository.ReadOnlyAgents.Values.Where(agent => agent.PlugInName == "Elmerio.EventBroker.Agent.FIM").Any())
            {
                _MessageService.NotifyRegisteredSinksOfMessage<IAlertNotification>(new NoFIMAgentAlert());
            }
            else
            {
                _MessageService.NotifyRegisteredSinksOfMessage<IAlertNotification>(new FIMAgentExistsAlert());
            }
        }


        public void Notify(ITestAgentConnectionMessage message)
        {
            // GetAgent throws if the id is no longer registered. That throw happens outside the
            // try, so it is not turned into a failed-test alert.
            using (IAgent agent = _AgentEngineRepository.GetAgent<IAgent>(message.AgentId))
            {
                IAgentInformation agentInformation = null;
                try
                {
                    // Single throws if the id is gone. agentInformation then stays null, and
                    // AgentTestFailed logs and alerts nothing.
                    agentInformation = _AgentEngineRepository.ReadOnlyAgents.Values
                              .Where(agentInfo => agentInfo.Id == message.AgentId).Single();
                    agent.TestConnection();
                    AgentTestSuccess(agentInformation);
                }

                catch (Exception e)
                {
                    AgentTestFailed(message.AgentId, agentInformation, e);
                }
            }
        }

        private void AgentTestFailed(Guid id, IAgentInformation agentInformation, Exception exception)
        {
            // No log entry or alert is raised when the agent's information could not be found.
            if (agentInformation != null)
            {
                string logMessage = string.Format(AgentEngineResources.AgentTestConnectionFailedTemplate
                                            , agentInformation.Name, agentInformation.Id, exception);
                _LogWriter.WriteLogEntry(new AgentEngineLogEntry(SeverityType.Warning, logMessage));
                _MessageService.NotifyRegisteredSinksOfMessage(new AgentTestConnectionFailedAlert(id, agentInformation.PlugInName
                                                                     , agentInformation.Name, exception.Message));
            }
        }

        private void AgentTestSuccess(IAgentInformation agentInformation)
        {
            _MessageService.NotifyRegisteredSinksOfMessage(new AgentTestConnectionSucceededAlert(agentInformation.Id
                                                                     , agentInformation.PlugInName, agentInformation.Name));
        }
    }
}
