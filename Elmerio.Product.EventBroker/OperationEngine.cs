namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using ZenmeDor;
    using ZenmeDor.Extension;
    using Elmerio.Notification;

    /// <summary>
    /// Defines the OperationEngine class
    /// </summary>
    public partial class OperationEngine : IOperationEngine, INotificationSink<IGroupRemovedMessage>
    {
        #region Constants

        /// <summary>
        /// Defines the EngineName
        /// </summary>
        private const string EngineName = "OperationEngine";

        /// <summary>
        /// Defines the OperationConfigurationElementName
        /// </summary>
        private const string OperationConfigurationElementName = "OperationListConfigurations";

        #endregion Constants

        #region Private Fields

        private readonly IAgentEngine _AgentEngine;

        private readonly ExtensibilityPlugInGenerator<ICheckOperationFactory, ICheckOperation, ICheckOperationFactoryInformation, EventBrokerPlugInCheckOperationAttribute> _CheckOperationPlugInGenerator;

        private readonly IConfigurationChangedExecutor _ConfigurationChangedExecutor;

        private readonly IConfigurationEngine _ConfigurationEngine;

        private readonly IGroupEngine _GroupEngine;

        private readonly ILicensingEngine _LicensingEngine;

        private readonly ILogWriter _LogWriter;

        private readonly INotificationMessageService _MessageService;

        private readonly IOperationConfigurationGenerator _OperationConfigurationGenerator;

        private readonly IOperationListExecutorSink _OperationListExecutorSink;

        private readonly IValueAdapter<XElement, IOperationListInformation> _OperationListInformationAdapter;

        private readonly IOperationListRepository _OperationListRepository;

        private readonly IPollingScheduleDecorator _OperationListScheduler;

        private readonly ExtensibilityPlugInGenerator<IOperationFactory, IOperation, IOperationFactoryInformation, EventBrokerPlugInOperationAttribute> _OperationPlugInGenerator;

        private readonly IScheduleComposite _ScheduleCollection;

        private readonly IStoredValuesEngine _StoredValuesEngine;

        private readonly IDictionary<Guid, ISchedule> _TimingScheduleDictionary;

        /// <summary>
        /// Poll interval for queued executions: 200 ms, five requests a second.
        /// </summary>
        private readonly TimeSpan _QueuedJobTimespan = new TimeSpan(0, 0, 0, 0, 200);

        private Guid _ChangeId;

        private EngineState _State;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationEngine"/> class.
        /// </summary>
        /// <param name="agentEngine">Agent engine to be used.</param>
        /// <param name="groupEngine">Group engine to be used.</param>
        /// <param name="configurationEngine">Configuration engine to be used.</param>
        /// <param name="licensingEngine">LicensingEngine to be used.</param>
        /// <param name="messageService">Message service to be used.</param>
        /// <param name="storedValuesEngine">Stored value engine to be used.</param>
        public OperationEngine(
            IAgentEngine agentEngine,
            IGroupEngine groupEngine,
            IConfigurationEngine configurationEngine,
            ILicensingEngine licensingEngine,
            INotificationMessageService messageService,
            IStoredValuesEngine storedValuesEngine)
        {
            if (agentEngine == null)
            {
                throw new ArgumentNullException("agentEngine");
            }

            if (groupEngine == null)
            {
                throw new ArgumentNullException("groupEngine");
            }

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

            this._AgentEngine = agentEngine;
            this._ConfigurationEngine = configurationEngine;
            this._LicensingEngine = licensingEngine;
            this._MessageService = messageService;
            this._StoredValuesEngine = storedValuesEngine;
            this._GroupEngine = groupEngine;

            // The engine subscribes during construction, so a group-removed message can arrive
            // before Initialize has loaded any lists. Dispose undoes this subscription.
            this._MessageService.Subscribe<IGroupRemovedMessage>(this);

            this._ConfigurationChangedExecutor = new OperationEngineConfigurationChangedExecutor(this._MessageService);
            this._ScheduleCollection = new ScheduleComposite();
            this._OperationListScheduler = new PollingScheduleDecorator(this._ScheduleCollection, new AsynchronousJobExecutor());
            this._State = EngineState.Stopped;
            this._LogWriter = new NotificationLogWriter(this._MessageService);
            this._OperationPlugInGenerator = new OperationPlugInGenerator();
            this._CheckOperationPlugInGenerator = new CheckOperationPlugInGenerator();
            this._OperationListInformationAdapter = new OperationListInformationAdapter(new OperationInformationAdapter(), new CheckOperationInformationAdapter());
            this._TimingScheduleDictionary = new Dictionary<Guid, ISchedule>();

            this._OperationConfigurationGenerator = new OperationConfigurationGenerator(
                new OperationListInformationFactory(),
                this._LogWriter,
                this._AgentEngine,
                this._StoredValuesEngine);

            this._OperationListRepository = new OperationListRepository(
                this._MessageService,
                this._GroupEngine,
                this._LogWriter);

            // The executor sink gets its own plug-in generator instances, not the ones used for
            // listing plug-ins. The agent repository and stored values are read here, so
            // storedValuesEngine must not be null even though it is not checked above.
            this._OperationListExecutorSink = new OperationListExecutorSink(
                this._OperationListRepository,
                new OperationPlugInGenerator(),
                new CheckOperationPlugInGenerator(),
                this._MessageService,
                this._LogWriter,
                this._AgentEngine.AgentRepository,
                this._StoredValuesEngine.StoredValueCollection);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets the current state of the engine
        /// </summary>
        public EngineState State
        {
            get
            {
                return this._State;
            }
        }

        /// <summary>
        /// Gets the change id of the current configuration
        /// </summary>
        public Guid ChangeId
        {
            get
            {
                return this._ChangeId;
            }
        }

        #endregion Public Properties

        #region IDisposable interface

        /// <summary>
        /// Disposes the engine
        /// </summary>
        public void Dispose()
        {
            // The null checks tolerate Dispose on a partly built instance. The scheduler is
            // disposed before the executor sink.
            if (this._MessageService != null)
            {
                this._MessageService.Unsubscribe<IGroupRemovedMessage>(this);
            }

            if (this._OperationListScheduler != null)
            {
                this._OperationListScheduler.Dispose();
            }

            if (this._OperationListExecutorSink != null)
            {
                this._OperationListExecutorSink.Dispose();
            }
        }
        #endregion IDisposable interface

        #region IEngine Implementation

        /// <summary>
        /// Initializes the configuration of the engine
        /// </summary>
        public void Initialize()
        {
            // Reads this engine's stored configuration through the singleton plug-in key. The root
            // must carry a change id and the operation-list element.
            var configuration = this._ConfigurationEngine.RetrieveConfiguration((IElmerioEnginePlugInKey)SingletonBase<OperationEnginePlugInKey, OperationEnginePlugInKey>.Instance).Root;

            this._ChangeId = configuration.AttributeChangeId();

            var operationListInformationCollection = this._OperationConfigurationGenerator.CreateComponent(configuration.Element(OperationConfigurationElementName));

            // Every list is registered before any timing is scheduled, so a schedule never refers
            // to a list the repository has not yet stored.
            operationListInformationCollection.Visit(operationList =>
                this._OperationListRepository.AddOperationList(operationList));

            // Each timing of each list gets its own schedule. Duplicate timing keys across lists
            // make Initialize throw.
            operationListInformationCollection.Visit(
                operationList => operationList.Schedule.Timings.Values.Visit(
                    timing => this.AddTimingSchedule(operationList.Id, timing)));

            // A fixed job asks every 200 ms for the next queued list execution. Queued runs are
            // picked up only while the scheduler is started.
            var requestOperationListExecutionJob = new RequestNextQueuedOperationListExecutionJob(this._MessageService);

            var queuedOperationScheduler = new Schedule(
                requestOperationListExecutionJob,
                new RecurringTimespanTiming(Guid.NewGuid(), this._QueuedJobTimespan));

            this._ScheduleCollection.Add(queuedOperationScheduler);
        }

        /// <summary>
        /// Starts the engine
        /// </summary>
        public void Start()
        {
            // Start does nothing unless the engine is stopped. Startup lists are requested as
            // non-manual runs before the scheduler starts. If the licence has expired,
            // StartScheduler throws after those requests have already been sent.
            if (this.State == EngineState.Stopped)
            {
                var operationListIds = this._OperationListRepository.GetStartupOperationListIds();
                operationListIds.Visit(
                    operationListId =>
                    {
                        var message = new RequestOperationListExecutionNotificationMessage(operationListId, false);

                        this._MessageService.NotifyRegisteredSinksOfMessage<IRequestOperationListExecutionNotificationMessage>(message);
                    });

                this.StartScheduler();
            }
        }

        /// <summary>
        /// Stops the engine
        /// </summary>
        public void Stop()
        {
            // This simply delegates to StopScheduler, which performs the same state check.
            if (this.State == EngineState.Started)
            {
                this.StopScheduler();
            }
        }

        /// <summary>
        /// Starts the scheduler if the license has not expired.
        /// </summary>
        public void StartScheduler()
        {
            // State flips to Start only after the scheduler starts successfully. An expired
            // licence throws and leaves the state at Stop. Any other licence status, including
            // other failures, is allowed to start.
            if (this.State == EngineState.Stopped)
            {
                if (this._LicensingEngine.LicenseSummary.Status != LicenseStatus.LicenseExpired)
                {
                    this._OperationListScheduler.Start();
                    this._State = EngineState.Started;
                }
                else
                {
                    throw new ElmerioLicenseViolationException(OperationEngineResources.StartSchedulerLicenseExpiredMessage);
                }
            }
        }

        /// <summary>
        /// Stops the scheduler.
        /// </summary>
        public void StopScheduler()
        {
            // Stopping is idempotent: it is a no-op unless the engine is currently started.
            if (this.State == EngineState.Started)
            {
                this._OperationListScheduler.Stop();
                this._State = EngineState.Stopped;
            }
        }
        #endregion IEngine Implementation

        #region IOperationEngine implementation

        /// <summary>
        /// Gets operation list information
        /// </summary>
        /// <returns>BasicOperationListInformation representing basic information for an operation list</returns>
        public IEnumerable<IOperationListInformation> GetOperationLists()
        {
            return this._OperationListRepository.GetAllOperationLists();
        }

        /// <summary>
        /// Gets the operation lists with the given name
        /// </summary>
        /// <param name="name">Name of the operation lists</param>
        /// <returns>Operation list information</returns>
        public IEnumerable<IOperationListInformation> GetOperationLists(string name)
        {
            return this._OperationListRepository.GetOperationLists(name);
        }

        /// <summary>
        /// Gets all information about a single operation list
        /// </summary>
        /// <param name="id">Id of the operation list</param>
        /// <returns>OperationListInformation object</returns>
        public IOperationListInformation GetOperationList(Guid id)
        {
            return this._OperationListRepository.GetOperationList(id);
        }

        /// <summary>
        /// Gets a collection of operation lists
        /// </summary>
        /// <param name="ids">Ids of the operation lists</param>
        /// <returns>Operation list basic information</returns>
        public IEnumerable<IOperationListInformation> GetOperationLists(
            IEnumerable<Guid> ids)
        {
            return this._OperationListRepository.GetOperationLists(ids);
        }

        /// <summary>
        /// Gets the group contents
        /// </summary>
        /// <param name="groupId">Id of the group</param>
        /// <returns>GroupContents object</returns>
        public GroupContents GetGroupContents(Guid groupId)
        {
            return this._OperationListRepository.GetGroupContents(groupId);
        }

        /// <summary>
        /// Sets the given group ID on the operation list
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <param name="groupId">Id of the group</param>
        public void SetGroupOnOperationList(
            Guid operationListId,
            Guid groupId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.SetGroupOnOperationList(operationListId, groupId));
        }

        /// <summary>
        /// Sets the given group ID as the trigger group on the operation list
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <param name="groupId">Id of the group</param>
        public void SetTriggerGroupOnOperationList(
            Guid operationListId,
            Guid groupId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.SetTriggerGroupOnOperationList(operationListId, groupId));
        }

        /// <summary>
        /// Removes the given group ID from the given operation list
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <param name="groupId">Id of the group to remove</param>
        public void RemoveGroupFromOperationList(
            Guid operationListId,
            Guid groupId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.RemoveGroupFromOperationList(operationListId, groupId));
        }

        /// <summary>
        /// Gets all the operation list statuses
        /// </summary>
        /// <returns>key/value pairs of statuses</returns>
        public IDictionary<Guid, IOperationListStatus> GetOperationListStatuses()
        {
            return this._OperationListRepository.GetOperationListStatuses();
        }

        /// <summary>
        /// Gets the operation list's last execution's operation statuses
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <returns>Operation list last execution status</returns>
        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(
            Guid operationListId)
        {
            return this._OperationListRepository.GetOperationListLastExecutionStatus(operationListId);
        }

        /// <summary>
        /// Gets the operation list's current execution's operation statuses
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <returns>Operation list current execution status</returns>
        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(
            Guid operationListId)
        {
            return this._OperationListRepository.GetOperationListCurrentExecutionStatus(operationListId);
        }

        /// <summary>
        /// Sets or updates the check operation of an operation list
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <param name="operation">Operation to set to the operation list</param>
        public void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation)
        {
            // The licence check runs before the repository is touched, so a rejected plug-in
            // leaves the list unchanged.
            this.PerformPluginLicenseCheck(operation);
            this.ConfigurationChanged(() => this._OperationListRepository.SetCheckOperation(operationListId, operation));
        }

        /// <summary>
        /// Removes the operation list's check operation
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        public void RemoveCheckOperation(Guid operationListId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.RemoveCheckOperation(operationListId));
        }

        /// <summary>
        /// Removes an agent from all operations
        /// </summary>
        /// <param name="agentId">Id of the agent to remove</param>
        public void RemoveOperationAgents(Guid agentId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.RemoveOperationAgents(agentId));
        }

        /// <summary>
        /// Removes an agent from an operation
        /// </summary>
        /// <param name="operationListId">Id of the operation list</param>
        /// <param name="operationId">Id of the operation</param>
        /// <param name="agentId">Id of the agent</param>
        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.RemoveAgentFromOperation(operationListId, operationId, agentId));
        }

        /// <summary>
        /// Adds the specified operation to the operation list
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="operation">Operation to add to the operation list</param>
        public void AddOperation(Guid operationListId, IOperationConfigurationInformation operation)
        {
            // The licence check comes first, outside the ConfigurationChanged wrapper, so a
            // violation throws before any edit or change-id update.
            this.PerformPluginLicenseCheck(operation);
            this.ConfigurationChanged(
                () => this._OperationListRepository.AddOperation(operationListId, operation));
        }

        /// <summary>
        /// Updates an existing operation with given operation value
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="oldOperationId">Id of the existing operation to update</param>
        /// <param name="operation">New operation to update with (passing in different id is allowed)</param>
        public void UpdateOperation(
            Guid operationListId,
            Guid oldOperationId,
            IOperationConfigurationInformation operation)
        {
            // No plug-in licence check here, unlike AddOperation, so the replacement operation's
            // plug-in is not checked against the white or black list.
            this.ConfigurationChanged(
                () =>
                    this._OperationListRepository.UpdateOperation(operationListId, oldOperationId, operation));
        }

        /// <summary>
        /// Adds an operation as the parent operation's next
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="parentOperationId">Parent operation for this operation</param>
        /// <param name="operation">Operation value to add</param>
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            this.PerformPluginLicenseCheck(operation);
            this.ConfigurationChanged(
                () =>
                    this._OperationListRepository.AddNextOperation(operationListId, parentOperationId, operation));
        }

        /// <summary>
        /// Adds an operation as the parent operation's child
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="parentOperationId">Parent operation for this operation</param>
        /// <param name="operation">Operation value to add</param>
        public void AddChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            this.PerformPluginLicenseCheck(operation);
            this.ConfigurationChanged(
                () =>
                    this._OperationListRepository.AddChildOperation(operationListId, parentOperationId, operation));
        }

        /// <summary>
        /// Inserts an operation as the parent operation's next, moving the existing next one down a level
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="parentOperationId">Parent operation for this operation</param>
        /// <param name="operation">Operation to insert</param>
        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            this.PerformPluginLicenseCheck(operation);
            this.ConfigurationChanged(
                () =>
                    this._OperationListRepository.InsertNextOperation(operationListId, parentOperationId, operation));
        }

        /// <summary>
        /// Inserts an operation as the parent operation's child, moving the existing child down a level
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="parentOperationId">Parent operation for this operation</param>
        /// <param name="operation">Operation to insert</param>
        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            this.PerformPluginLicenseCheck(operation);
            this.ConfigurationChanged(
                () =>
                    this._OperationListRepository.InsertChildOperation(operationListId, parentOperationId, operation));
        }

        /// <summary>
        /// Gets all operation plugins
        /// </summary>
        /// <returns>Collection of operation plugin factories</returns>
        public IEnumerable<IOperationFactory> GetOperationPlugIns()
        {
            // Test plug-ins are hidden from callers by name. Check-operation plug-ins have no such
            // filter.
            var pluginTypes = this._OperationPlugInGenerator.FactoryDictionary.Values.Where(plugin => plugin.PlugInName != "Elmerio.EventBroker.PlugIn.Test");
            return pluginTypes;
        }

        /// <summary>
        /// Gets all check operation plugins
        /// </summary>
        /// <returns>Collection of check operation plugin factories</returns>
        public IEnumerable<ICheckOperationFactory> GetCheckOperationPlugIns()
        {
            return this._CheckOperationPlugInGenerator.FactoryDictionary.Values;
        }

        /// <summary>
        /// Stores the operation list
        /// </summary>
        /// <param name="operationListInformation">Operation list configuration information</param>
        public void AddOperationList(IOperationListInformation operationListInformation)
        {
            // The list's timings are scheduled as Initialize schedules those of the configured lists.
            this.ConfigurationChanged(() =>
            {
                this._OperationListRepository.AddOperationList(operationListInformation);
                operationListInformation.Schedule.Timings.Values.Visit(
                    timing => this.AddTimingSchedule(operationListInformation.Id, timing));
            });
        }

        /// <summary>
        /// Updates an existing operation list
        /// </summary>
        /// <param name="operationListInformation">Operation list configuration information</param>
        public void UpdateOperationList(IOperationListInformation operationListInformation)
        {
            // The stored list's timings leave the schedule and the updated list's timings take their place.
            this.ConfigurationChanged(() =>
            {
                var storedOperationList = this.GetOperationList(operationListInformation.Id);
                this._OperationListRepository.UpdateOperationList(operationListInformation);
                if (storedOperationList != null)
                {
                    storedOperationList.Schedule.Timings.Keys.Visit(this.RemoveTimingSchedule);
                    operationListInformation.Schedule.Timings.Values.Visit(timing => this.AddTimingSchedule(operationListInformation.Id, timing));
                }
            });
        }

        /// <summary>
        /// Stores the operation list
        /// </summary>
        /// <param name="operationListInformation">Operation list information</param>
        public void AddOperationList(BasicOperationListInformation operationListInformation)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.AddOperationList(operationListInformation));
        }

        /// <summary>
        /// Updates an existing operation list 
        /// </summary>
        /// <param name="operationListInformation">Operation list information</param>
        public void UpdateOperationList(BasicOperationListInformation operationListInformation)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.UpdateOperationList(operationListInformation));
        }

        /// <summary>
        /// Deletes an operation list
        /// </summary>
        /// <param name="id">Id of the operation list to delete</param>
        public void DeleteOperationList(
            Guid id)
        {
            this.ConfigurationChanged(() =>
            {
                this.GetOperationList(id)?.Schedule.Timings.Keys.Visit(this.RemoveTimingSchedule);
                this._OperationListRepository.RemoveOperationList(id);
            });
        }

        /// <summary>
        /// Deletes the specified operation from the operation list
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="operationId">Id of the operation to delete</param>
        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.DeleteOperation(operationListId, operationId));
        }

        /// <summary>
        /// Promotes the specified operation
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="operationId">Id of the operation to promote</param>
        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.PromoteOperation(operationListId, operationId));
        }

        /// <summary>
        /// Demotes the specified operation
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="operationId">Id of the operation to demote</param>
        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.DemoteOperation(operationListId, operationId));
        }

        /// <summary>
        /// Moves up the specified operation
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="operationId">Id of the operation to move up</param>
        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.MoveOperationUp(operationListId, operationId));
        }

        /// <summary>
        /// Moves next the specified operation
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="operationId">Id of the operation to move next</param>
        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.MoveOperationNext(operationListId, operationId));
        }

        /// <summary>
        /// Swaps the specified operation with the given operation
        /// </summary>
        /// <param name="operationListId">Operation list the operation belongs to</param>
        /// <param name="firstOperationId">Id of the first operation to swap</param>
        /// <param name="secondOperationId">Id of the second operation to swap</param>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.SwapOperationValue(operationListId, firstOperationId, secondOperationId));
        }

        /// <summary>
        /// Runs the operation list immediately
        /// </summary>
        /// <param name="id">Operation list to run</param>
        public void RunOperationList(Guid id)
        {
            // Runs only lists that exist, and marks the request as manual (true). An unknown id
            // throws a configuration exception instead of queuing.
            if (this._OperationListRepository.GetOperationList(id) != null)
            {
                var message = new RequestOperationListExecutionNotificationMessage(id, true);

                this._MessageService.NotifyRegisteredSinksOfMessage<IRequestOperationListExecutionNotificationMessage>(message);
            }
            else
            {
                throw new ElmerioConfigurationException(string.Format(OperationEngineResources.OperationListIdDoesNotExistErrorMessage, id));
            }
        }

        /// <summary>
        /// Toggles whether the operation list is enabled or not
        /// </summary>
        /// <param name="id">Id of the operation list to toggle</param>
        /// <param name="enabled">Whether the operation list is being enabled or disabled</param>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            this.ConfigurationChanged(() => this._OperationListRepository.ToggleOperationListEnabled(id, enabled));
        }

        /// <summary>
        /// Gets operation lists within the group
        /// </summary>
        /// <param name="groupId">Group Id to search for operation lists</param>
        /// <returns>Operation list collection</returns>
        public IDictionary<Guid, string> GetOperationListsInGroup(Guid groupId)
        {
            return this._OperationListRepository.GetOperationListsInGroup(groupId);
        }

        /// <summary>
        /// Adds a new timing to the operation list
        /// </summary>
        /// <param name="operationListId">Id of the operation list to add the timing to</param>
        /// <param name="timing">Timing to add to the operation list</param>
        public void AddNewTiming(Guid operationListId, ITiming timing)
        {
            // The timing is saved before the schedule is created. If AddTimingSchedule throws on a
            // duplicate key, the saved timing stays but no new change id is published.
            this.ConfigurationChanged(() =>
            {
                this._OperationListRepository.SaveTiming(operationListId, timing);
                this.AddTimingSchedule(operationListId, timing);
            });
        }

        /// <summary>
        /// Update an existing timing on the operation
        /// </summary>
        /// <param name="operationListId">The id of the operation list to update</param>
        /// <param name="timing">The timing information to update onto the operation</param>
        public void UpdateExistingTiming(Guid operationListId, ITiming timing)
        {
            this.ConfigurationChanged(() =>
            {
                this._OperationListRepository.SaveTiming(operationListId, timing);
                this.UpdateTimingSchedule(operationListId, timing);
            });
        }

        /// <summary>
        /// Delete an existing timing from an operation list
        /// </summary>
        /// <param name="operationListId">The id of the operation list to update</param>
        /// <param name="timingId">The id of the timing to delete</param>
        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            this.ConfigurationChanged(() =>
            {
                // The timing is deleted from the repository first. Removing the schedule
                // afterwards stops future runs; a missing schedule is tolerated.
                this._OperationListRepository.DeleteTiming(operationListId, timingId);
                this.RemoveTimingSchedule(timingId);
            });
        }

        /// <summary>
        /// Auto configure for the FIM Agent with the given identifier.
        /// </summary>
        /// <param name="agentId">The identifier of the Agent to configure.</param>
        /// <remarks>
        /// This method will update the Agent with all it's management agents and than create the Incoming,
        /// Outgoing, Synchronization and Baselining operation lists. If there were existing operation lists by those names
        /// then they will be reused, otherwise new ones will be created. This method will also create a new Group
        /// for every management agent on the installation that does not have one yet.
        /// </remarks>
        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            // The agent must be both retrievable as an IFIMAgent and listed under the FIM agent
            // type. First() throws if the id is not among those agents.
            var fimAgent = this._AgentEngine.AgentRepository.GetAgent<IFIMAgent>(agentId);

            var fimAgentName = this._AgentEngine.GetAgents("Elmerio.EventBroker.Agent.FIM").Where(agent => agent.Id == agentId).First().Name;

            fimAgent.UpdateManagementAgents();

            // This snapshot is taken once and not refreshed. A list created earlier in this loop
            // is therefore not visible to later lookups, so two management agents whose names
            // expand to the same list name would create duplicates.
            var existingOperationLists = this._OperationListRepository.GetAllOperationLists();

            foreach (var item in fimAgent.ManagementAgents)
            {
                var managementAgentName = item.Key;
                var incomingName = string.Format(OperationEngineResources.IncomingOperationListNameTemplate, managementAgentName);
                var outgoingName = string.Format(OperationEngineResources.OutgoingOperationListNameTemplate, managementAgentName);
                var synchronizationName = string.Format(OperationEngineResources.SynchronizationOperationsOperationListNameTemplate, managementAgentName);

                var newGroupName = string.Format(OperationEngineResources.NewGroupNameTemplate, managementAgentName);

                // Groups are re-read on every pass, so a group added for one management agent is
                // seen by the next.
                var existingGroups = this._GroupEngine.GetGroups();

                // Guid.Empty marks "group already existed". In that case the lists are not
                // re-linked, so an existing group keeps whatever links it already had.
                var newGroupId = Guid.Empty;
                if (!existingGroups.Any(group => group.Name == newGroupName))
                {
                    newGroupId = this._GroupEngine.AddGroup(new GroupInformation(newGroupName, null, false));
                }

                var incomingOperationListId = this.AddOrRetrieveOperationListByName(existingOperationLists, incomingName);
                var outgoingOperationListId = this.AddOrRetrieveOperationListByName(existingOperationLists, outgoingName);
                var synchronizationOperationListId = this.AddOrRetrieveOperationListByName(existingOperationLists, synchronizationName);

                if (!newGroupId.Equals(Guid.Empty))
                {
                    this.SetGroupOnOperationList(incomingOperationListId, newGroupId);
                    this.SetGroupOnOperationList(outgoingOperationListId, newGroupId);
                    this.SetGroupOnOperationList(synchronizationOperationListId, newGroupId);
                }
            }

            // One baselining list per FIM agent, named after the agent rather than a management
            // agent. It is not linked to any group.
            var baseliningName = string.Format(OperationEngineResources.BaseliningOperationListNameTemplate, fimAgentName);

            this.AddOrRetrieveOperationListByName(existingOperationLists, baseliningName);
        }

        #endregion IOperationEngine implementation

        #region Private Methods

        /// <summary>
        /// The list is matched by exact name, and the first match wins when several lists share a
        /// name. A new list gets a fresh id, an empty second text and both flags false, and it
        /// publishes a configuration change.
        /// </summary>
        private Guid AddOrRetrieveOperationListByName(IEnumerable<IOperationListInformation> existingOperationLists, string operationListName)
        {
            if (existingOperationLists.Any(operationListInformation => operationListInformation.Name == operationListName))
            {
                return existingOperationLists.First(operationListInformation => operationListInformation.Name == operationListName).Id;
            }
            else
            {
                var newId = Guid.NewGuid();
                this.AddOperationList(new BasicOperationListInformation(newId, operationListName, string.Empty, false, false));
                return newId;
            }
        }

        /// <summary>
        /// Notify of a group being deleted
        /// </summary>
        /// <param name="message">Group have been removed</param>
        public void Notify(IGroupRemovedMessage message)
        {
            // Each removed group triggers a repository clean-up. The configuration is republished
            // only if that clean-up reports a change.
            this.ConfigurationChanged(() => this._OperationListRepository.NotifyGroupDelete(message.GroupId));
        }

        /// <summary>
        /// Each timing becomes its own schedule that requests a non-manual run of the list, keyed
        /// by the timing key. Dictionary.Add throws on a duplicate key, so a timing key can be
        /// scheduled only once. The schedule is added to the collection before that throw happens.
        /// </summary>
        private void AddTimingSchedule(Guid operationListId, ITiming timing)
        {
            var job = new RequestOperationListExecutionJob(this._MessageService, operationListId, false);
            var schedule = new Schedule(job, timing);

            this._ScheduleCollection.Add(schedule);
            this._TimingScheduleDictionary.Add(timing.Key, schedule);
        }

        /// <summary>
        /// A new schedule is always added to the collection. The dictionary entry is replaced only
        /// when the key already exists, so an unknown timing runs but cannot be found later by
        /// RemoveTimingSchedule. The earlier schedule for the same key leaves the collection.
        /// </summary>
        private void UpdateTimingSchedule(Guid operationListId, ITiming timing)
        {
            var job = new RequestOperationListExecutionJob(this._MessageService, operationListId, false);
            var schedule = new Schedule(job, timing);

            ISchedule oldSchedule;
            if (this._TimingScheduleDictionary.TryGetValue(timing.Key, out oldSchedule))
            {
                this._ScheduleCollection.Remove(oldSchedule);
            }

            this._ScheduleCollection.Add(schedule);

            if (this._TimingScheduleDictionary.ContainsKey(timing.Key))
            {
                this._TimingScheduleDictionary[timing.Key] = schedule;
            }
        }

        /// <summary>
        /// Unknown timing ids are ignored. The schedule is taken out of the running collection
        /// before its dictionary entry is dropped.
        /// </summary>
        private void RemoveTimingSchedule(Guid timingId)
        {
            ISchedule schedule;
            if (this._TimingScheduleDictionary.TryGetValue(timingId, out schedule))
            {
                this._ScheduleCollection.Remove(schedule);
                this._TimingScheduleDictionary.Remove(timingId);
            }
        }

        /// <summary>
        /// Runs an edit and then always publishes a new configuration, whether or not the edit
        /// changed anything. If the edit throws, no change id is issued and nothing is sent.
        /// </summary>
        private void ConfigurationChanged(Action action)
        {
            action.Invoke();
            this.ConfigurationChanged();
        }

        /// <summary>
        /// Variant for edits that report whether they changed anything. The change id and
        /// configuration are republished only when the edit returns true, so no-op edits leave
        /// ChangeId untouched.
        /// </summary>
        private void ConfigurationChanged(Func<bool> action)
        {
            if (action.Invoke())
            {
                this.ConfigurationChanged();
            }
        }

        /// <summary>
        /// Every successful edit replaces the change id before the configuration is generated, so
        /// the sent document and the ChangeId property always carry the same new id.
        /// </summary>
        private void ConfigurationChanged()
        {
            this._ChangeId = Guid.NewGuid();

            var configurationDocument = this.GenerateEngineConfiguration();

            this._ConfigurationChangedExecutor.Send(configurationDocument);
        }

        /// <summary>
        /// The whitelist wins when it is non-empty: only listed plug-ins pass, and the blacklist is
        /// then ignored. With an empty whitelist every plug-in passes unless it is blacklisted.
        /// Names are compared by exact string match.
        /// </summary>
        private void PerformPluginLicenseCheck(IOperationConfigurationInformationBase operation)
        {
            var licenseSummary = this._LicensingEngine.LicenseSummary;

            // Count() > 0 rather than a null check, so an empty whitelist falls through to the
            // blacklist rule instead of rejecting every plug-in.
            if (licenseSummary.PlugInsWhitelist.Count() > 0)
            {
                if (!licenseSummary.PlugInsWhitelist.Contains(operation.PlugInName))
                {
                    throw new ElmerioLicenseViolationException(OperationEngineResources.PluginViolationMessageTemplate);
                }
            }
            else
            {
                if (licenseSummary.PlugInsBlacklist.Contains(operation.PlugInName))
                {
                    throw new ElmerioLicenseViolationException(OperationEngineResources.PluginViolationMessageTemplate);
                }
            }
        }
        #endregion Private Methods
    }
}
