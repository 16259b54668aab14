/*
 * Serves the event broker's operation, agent, group, logging, licensing and alert requests from a
 * single service class. Nearly every call is forwarded unchanged to the matching engine collector
 * passed to the constructor, and the base class receives the notification collector. Jobs arrive
 * as XML through QueueJob, which reads the job's name attribute, finds a handler in a dictionary
 * built once in the constructor, and runs it. Each handler parses the job element with its own
 * factory and then calls one of this class's public methods. The authorization XML given at
 * construction is held and handed back as is.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put exception details into the faults it returns,
    /// so errors thrown here or by the engines reach clients with their messages.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class EventServiceCollector
        : RemotingNotificationSerializingMessageCollector, IEventServiceCollector, IAgentEngineCollector,
            IOperationEngineCollector, IGroupEngineCollector, ILoggingEngineCollector, ILicensingEngineCollector,
            IAlertEngineCollector
    {
        /// <summary>
        /// Name of the attribute that QueueJob reads from a job element to choose its handler.
        /// </summary>
        private static readonly XName NameName = "name";
        private readonly IAgentEngineCollector _AgentEngineCollector;
        private readonly IAlertEngineCollector _AlertEngine;
        /// <summary>
        /// Both authorization elements are stored as given and returned by the two getters as the
        /// same instances, so within the process an edit to a returned element changes what later
        /// callers get.
        /// </summary>
        private readonly XElement _AuthorizationRoles;
        private readonly XElement _AuthorizationStructure;
        /// <summary>
        /// Turns an EventServiceStatus into the XML that GetStatus returns. It is created once in
        /// the constructor and reused on every call.
        /// </summary>
        private readonly IValueAdapter<XElement, IEventServiceStatus> _EventServiceStatusAdapter;
        private readonly IGroupEngineCollector _GroupEngine;
        private readonly ILicensingEngineCollector _LicensingEngine;
        private readonly ILoggingEngineCollector _LoggingEngine;
        private readonly IOperationEngineCollector _OperationEngineCollector;
        /// <summary>
        /// Maps each supported job type to the action that handles a job element of that type. It
        /// is filled in the constructor and only read afterwards.
        /// </summary>
        private readonly QueuedJobDictionary _QueuedJobDictionary;

        /// <summary>
        ///   Initializes a new instance of the <see cref="EventServiceCollector" /> class.
        /// </summary>
        /// <param name="collector"> The collector. </param>
        /// <param name="operationEngineCollector">The operation engine collector.</param>
        /// <param name="agentEngineCollector">The agent engine collector.</param>
        /// <param name="loggingEngine">The logging engine.</param>
        /// <param name="groupEngine">The group engine.</param>
        /// <param name="licensingEngine">The licensing engine.</param>
        /// <param name="alertEngine">The alert engine.</param>
        /// <param name="authorizationStructure">The authorization structure.</param>
        /// <param name="authorizationRoles">The authorization roles.</param>
        public EventServiceCollector(IRemotingNotificationMessageCollector collector,
            IOperationEngineCollector operationEngineCollector, IAgentEngineCollector agentEngineCollector,
            ILoggingEngineCollector loggingEngine, IGroupEngineCollector groupEngine,
            ILicensingEngineCollector licensingEngine, IAlertEngineCollector alertEngine,
            XElement authorizationStructure, XElement authorizationRoles)
            : base(collector)
        {
            // Every guard throws ArgumentNullException with the parameter's name before any field
            // is assigned. The licensing engine argument is stored as given.
            if (operationEngineCollector == null)
            {
                throw new ArgumentNullException("operationEngineCollector");
            }
            if (agentEngineCollector == null)
            {
                throw new ArgumentNullException("agentEngineCollector");
            }
            if (loggingEngine == null)
            {
                throw new ArgumentNullException("loggingEngine");
            }
            if (groupEngine == null)
            {
                throw new ArgumentNullException("groupEngine");
            }
            if (alertEngine == null)
            {
                throw new ArgumentNullException("alertEngine");
            }
            if (authorizationStructure == null)
            {
                throw new ArgumentNullException("authorizationStructure");
            }
            if (authorizationRoles == null)
            {
                throw new ArgumentNullException("authorizationRoles");
            }

            _OperationEngineCollector = operationEngineCollector;
            _AgentEngineCollector = agentEngineCollector;
            _LoggingEngine = loggingEngine;
            _GroupEngine = groupEngine;
            _LicensingEngine = licensingEngine;
            _AlertEngine = alertEngine;
            _AuthorizationStructure = authorizationStructure;
            _AuthorizationRoles = authorizationRoles;
            // A single adapter instance serves all GetStatus calls.
            _EventServiceStatusAdapter = new EventServiceStatusAdapter();
            // Keys are job information interface types, but QueueJob looks entries up by the name
            // attribute string, so how a name is matched to a type is decided inside
            // QueuedJobDictionary. Each handler creates a fresh factory for every job, turns the
            // element into typed job information and calls a public method of this class. Queued
            // jobs therefore follow the same path as direct service calls.
            _QueuedJobDictionary = new QueuedJobDictionary
            {
                { typeof(IRunOperationListJobInformation), job => RunOperationList(new RunOperationListJobInformationFactory().CreateComponent(job).Id) },
                { typeof(IDeleteOperationListJobInformation), job => DeleteOperationList(new DeleteOperationListJobInformationFactory().CreateComponent(job).Id) },
                {
                    typeof(IToggleOperationListEnabledJobInformation), job =>
                    {
                        // A toggle job carries both the list id and the target state, so the
                        // element is parsed once and both values are read from the result.
                        var toggle = new ToggleOperationListEnabledJobInformationFactory().CreateComponent(job);
                        ToggleOperationListEnabled(toggle.Id, toggle.Enabled);
                    }
                },
                {
                    typeof(IToggleSchedulerJobInformation), job =>
                    {
                        // A scheduler job holds only an Enabled flag: true calls StartScheduler
                        // and false calls StopScheduler.
                        if (new ToggleSchedulerJobInformationFactory().CreateComponent(job).Enabled)
                            StartScheduler();
                        else
                            StopScheduler();
                    }
                },
            };
        }

        /// <summary>
        /// Builds a new status from the operation engine on every call instead of caching one, so
        /// the XML shows the engine's state at the time of the request.
        /// </summary>
        public XElement GetStatus()
        {
            var eventServiceStatus = new EventServiceStatus(new EventService(_OperationEngineCollector.OperationEngine));
            return _EventServiceStatusAdapter.Transform(eventServiceStatus);
        }

        /// <summary>
        /// From here through GetOperationListCurrentExecutionStatus, each method passes its
        /// arguments unchanged to the operation engine collector and returns that collector's
        /// result. This class adds no checks of its own, so validation and errors come from the
        /// collector.
        /// </summary>
        public void StartScheduler()
        {
            _OperationEngineCollector.StartScheduler();
        }

        public void StopScheduler()
        {
            _OperationEngineCollector.StopScheduler();
        }

        /// <summary>
        /// A queued run job also reaches this method, after its handler reads the list id from the
        /// job element.
        /// </summary>
        public void RunOperationList(Guid id)
        {
            _OperationEngineCollector.RunOperationList(id);
        }

        public void SetCheckOperation(Guid operationListId, XElement operation)
        {
            _OperationEngineCollector.SetCheckOperation(operationListId, operation);
        }

        public void RemoveCheckOperation(Guid operationListId)
        {
            _OperationEngineCollector.RemoveCheckOperation(operationListId);
        }

        public IEnumerable<XElement> GetAllOperationLists()
        {
            return _OperationEngineCollector.GetAllOperationLists();
        }

        public IEnumerable<XElement> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            return _OperationEngineCollector.GetOperationLists(operationListIds);
        }

        /// <summary>
        /// RemoveAgent makes this same call after it removes the agent from the agent engine.
        /// Called here directly, it leaves the agent engine untouched.
        /// </summary>
        public void RemoveOperationAgents(Guid agentId)
        {
            _OperationEngineCollector.RemoveOperationAgents(agentId);
        }

        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            _OperationEngineCollector.RemoveAgentFromOperation(operationListId, operationId, agentId);
        }

        public IEnumerable<XElement> GetOperationListsWithName(string name)
        {
            return _OperationEngineCollector.GetOperationListsWithName(name);
        }

        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            return _OperationEngineCollector.GetOperationListLastExecutionStatus(operationListId);
        }

        public void AddOperationList(XElement operationListXML)
        {
            _OperationEngineCollector.AddOperationList(operationListXML);
        }

        public void UpdateOperationList(XElement operationListXML)
        {
            _OperationEngineCollector.UpdateOperationList(operationListXML);
        }

        public void AddSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _OperationEngineCollector.AddSkeletonOperationList(operationList);
        }

        public void UpdateSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _OperationEngineCollector.UpdateSkeletonOperationList(operationList);
        }

        /// <summary>
        /// A queued delete job also reaches this method, with the id parsed from the element.
        /// </summary>
        public void DeleteOperationList(Guid id)
        {
            _OperationEngineCollector.DeleteOperationList(id);
        }

        /// <summary>
        /// A queued toggle job also reaches this method, passing the id and flag it read from the
        /// element.
        /// </summary>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            _OperationEngineCollector.ToggleOperationListEnabled(id, enabled);
        }

        public void AddOperation(Guid operationListId, XElement operation)
        {
            _OperationEngineCollector.AddOperation(operationListId, operation);
        }

        public void UpdateOperation(Guid operationListId, Guid oldOperationId, XElement operation)
        {
            _OperationEngineCollector.UpdateOperation(operationListId, oldOperationId, operation);
        }

        public void AddNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _OperationEngineCollector.AddNextOperation(operationListId, parentOperationId, operation);
        }

        public void AddChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _OperationEngineCollector.AddChildOperation(operationListId, parentOperationId, operation);
        }

        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _OperationEngineCollector.InsertNextOperation(operationListId, parentOperationId, operation);
        }

        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _OperationEngineCollector.InsertChildOperation(operationListId, parentOperationId, operation);
        }

        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            _OperationEngineCollector.DeleteOperation(operationListId, operationId);
        }

        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            _OperationEngineCollector.PromoteOperation(operationListId, operationId);
        }

        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            _OperationEngineCollector.DemoteOperation(operationListId, operationId);
        }

        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            _OperationEngineCollector.MoveOperationUp(operationListId, operationId);
        }

        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            _OperationEngineCollector.MoveOperationNext(operationListId, operationId);
        }

        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            _OperationEngineCollector.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }

        public void AddNewTiming(Guid operationListId, XElement timing)
        {
            _OperationEngineCollector.AddNewTiming(operationListId, timing);
        }

        public void UpdateExistingTiming(Guid operationListId, XElement timing)
        {
            _OperationEngineCollector.UpdateExistingTiming(operationListId, timing);
        }

        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            _OperationEngineCollector.DeleteTiming(operationListId, timingId);
        }

        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _OperationEngineCollector.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            _OperationEngineCollector.RemoveGroupFromOperationList(operationListId, groupId);
        }

        public IEnumerable<XElement> GetSupportedPlugInOperations()
        {
            return _OperationEngineCollector.GetSupportedPlugInOperations();
        }

        /// <summary>
        /// Exposes the operation engine object itself, which is the same object GetStatus wraps
        /// when it builds a status.
        /// </summary>
        public IOperationEngine OperationEngine
        {
            get { return _OperationEngineCollector.OperationEngine; }
        }

        public XElement GetOperationList(Guid id)
        {
            return _OperationEngineCollector.GetOperationList(id);
        }

        public void CopyOperationList(Guid sourceOperationListId, string newOperationListName)
        {
            _OperationEngineCollector.CopyOperationList(sourceOperationListId, newOperationListName);
        }

        public Dictionary<string, string> GetOperations()
        {
            return _OperationEngineCollector.GetOperations();
        }

        public Dictionary<string, string> GetCheckOperations()
        {
            return _OperationEngineCollector.GetCheckOperations();
        }

        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            _OperationEngineCollector.AutoConfigureForFIMAgent(agentId);
        }

        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            return _OperationEngineCollector.GetOperationListCurrentExecutionStatus(operationListId);
        }

        /// <summary>
        /// The handler runs synchronously inside this call, so any exception from parsing the
        /// element or from the engine reaches the caller.
        /// </summary>
        public void QueueJob(XElement jobDetails)
        {
            if (jobDetails == null)
            {
                throw new ArgumentNullException("jobDetails");
            }

            // A missing attribute and an empty value both fail the IsNullOrEmpty test below.
            // Either case raises ArgumentException, with a message built from the attribute name.
            var name = jobDetails.AttributeValue(NameName);
            if(string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(string.Format(ErrorMessages.MissingAttributeTemplate, NameName));
            }

            Action<XElement> action;

            // For an unknown name, nothing runs. The method throws ActionNotSupportedException, a
            // WCF exception type, with the job name in its message.
            if (!_QueuedJobDictionary.TryGetValue(name, out action))
            {
                throw new ActionNotSupportedException(string.Format(ErrorMessages.JobNotSupportedTemplate, name));
            }

            // The handler receives the whole element, not just its name, and parses the fields it
            // needs itself.
            action(jobDetails);
        }

        /// <summary>
        /// Agent calls are forwarded unchanged to the agent engine collector; RemoveAgent is the
        /// one exception.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgents()
        {
            return _AgentEngineCollector.GetAgents();
        }

        public IEnumerable<AgentInformation> GetAgentsOfType(string type)
        {
            return _AgentEngineCollector.GetAgentsOfType(type);
        }

        public void AddAgent(AgentInformation agentInformation)
        {
            _AgentEngineCollector.AddAgent(agentInformation);
        }

        public void UpdateAgent(AgentInformation agentInformation)
        {
            _AgentEngineCollector.UpdateAgent(agentInformation);
        }

        /// <summary>
        /// The two steps run in order. First the agent engine removes the agent, then the operation
        /// engine collector is called with the same id. If the first call throws, the operation
        /// engine is never called. If the second throws, the agent has already been removed.
        /// </summary>
        public void RemoveAgent(Guid agentId)
        {
            _AgentEngineCollector.RemoveAgent(agentId);
            _OperationEngineCollector.RemoveOperationAgents(agentId);
        }

        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            return _AgentEngineCollector.ExecuteAgainstAgent(agentId, details);
        }

        /// <summary>
        /// Makes no engine call, so a true result shows only that the service answered the request.
        /// </summary>
        public bool TestConnection()
        {
            return true;
        }

        public IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            // Every call throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        ///   GetAuthorizationStructure
        /// </summary>
        public XElement GetAuthorizationStructure()
        {
            // Returns the element passed to the constructor, the same instance on every call.
            return _AuthorizationStructure;
        }

        /// <summary>
        ///   Gets the authorization roles.
        /// </summary>
        public XElement GetAuthorizationRoles()
        {
            return _AuthorizationRoles;
        }

        /// <summary>
        /// Alert, group and licensing requests are each forwarded to their own collector.
        /// </summary>
        public AlertInformation[] GetCurrentAlerts()
        {
            return _AlertEngine.GetCurrentAlerts();
        }

        public IGroupEngine GroupEngine
        {
            get { return _GroupEngine.GroupEngine; }
        }

        public IEnumerable<Group> GetGroups()
        {
            return _GroupEngine.GetGroups();
        }

        /// <summary>
        /// Group contents come from the operation engine collector, not the group engine. The same
        /// is true of SetGroupOnOperationList below.
        /// </summary>
        public GroupContents GetGroupContents(Guid groupId)
        {
            return _OperationEngineCollector.GetGroupContents(groupId);
        }

        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _OperationEngineCollector.SetGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Adds the group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>The id of the new group.</returns>
        public Guid AddGroup(GroupInformation group)
        {
            // Returns the id that the group engine gives the new group.
            return _GroupEngine.AddGroup(group);
        }

        /// <summary>
        /// Updates the group.
        /// </summary>
        /// <param name="group">The group.</param>
        public void UpdateGroup(Group group)
        {
            _GroupEngine.UpdateGroup(group);
        }

        /// <summary>
        /// Removes the group.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RemoveGroup(Guid id)
        {
            _GroupEngine.RemoveGroup(id);
        }

        public EventBrokerLicenseSummary GetLicenseSummary()
        {
            return _LicensingEngine.GetLicenseSummary();
        }

        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            // The license file bytes are passed on exactly as received.
            _LicensingEngine.SubmitNewLicense(licenseFileStream);
        }

        /// <summary>
        /// The logging methods forward to the logging engine collector. The date selects a day's
        /// log, and the Current variants take no date.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            return _LoggingEngine.GetLogCount(date);
        }

        public int GetCurrentLogCount()
        {
            return _LoggingEngine.GetCurrentLogCount();
        }

        public int GetLogSearchCount(DateTime date, string search)
        {
            return _LoggingEngine.GetLogSearchCount(date, search);
        }

        public int GetCurrentLogSearchCount(string search)
        {
            return _LoggingEngine.GetCurrentLogSearchCount(search);
        }

        public System.IO.Stream ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            // The skip and take values are passed through without checks, so the logging engine
            // handles paging bounds.
            return _LoggingEngine.ReadLogSearchSkipTake(date, search, skip, take);
        }

        public System.IO.Stream ReadLogSearch(DateTime date, string search)
        {
            return _LoggingEngine.ReadLogSearch(date, search);
        }

        public System.IO.Stream ReadLogSkipTake(DateTime date, int skip, int take)
        {
            return _LoggingEngine.ReadLogSkipTake(date, skip, take);
        }

        public System.IO.Stream ReadLog(DateTime date)
        {
            // Returned streams come straight from the logging engine, and this class neither reads
            // nor closes them.
            return _LoggingEngine.ReadLog(date);
        }

        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            return _LoggingEngine.GetAvailableLogFileDates();
        }

        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            return _LoggingEngine.GetLoggingEngineConfiguration();
        }

        public void SaveLoggingEngineConfiguration(
            LoggingEngineConfigurationInformation configurationInformation
            )
        {
            // The configuration object is handed over unchanged, and the logging engine decides
            // how it is stored.
            _LoggingEngine.SaveLoggingEngineConfiguration(configurationInformation);
        }

        public System.IO.Stream DownloadLogFile(DateTime date)
        {
            // Forwards the date unchanged and returns the logging engine's stream as is.
            return _LoggingEngine.DownloadLogFile(date);
        }
    }
}
