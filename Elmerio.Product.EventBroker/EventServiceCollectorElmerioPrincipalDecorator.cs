/*
 * Wraps another event service collector so that its collector methods run inside an
 * ElmerioPrincipalScope built from a shared authorization structure. Each method opens a scope
 * through CreatePrincipalScope, forwards its arguments unchanged to the wrapped collector, and
 * returns that collector's result as is. The using block disposes the scope when the forwarded
 * call returns or throws. The OperationEngine and GroupEngine properties are the exceptions: they
 * read straight through without a scope. EventBrokerEngine places this wrapper between the host
 * object and the security decorator and gives it the authorization structure loaded in Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Applies a Elmerio Principal context around all incoming Event Collector messages from the web server (web activity).
    /// </summary>
    public class EventServiceCollectorElmerioPrincipalDecorator : IEventServiceCollector
        , IAgentEngineCollector
        , IOperationEngineCollector
        , IGroupEngineCollector
        , ILoggingEngineCollector
        , ILicensingEngineCollector
        , IAlertEngineCollector
    {
        /// <summary>
        /// Passed to each new scope; it is the same instance EventBrokerEngine loaded in
        /// Initialize, so later changes to it show up in later scopes.
        /// </summary>
        private readonly ZenmeDor.IAuthorizationStructure _AuthorizationStructure;
        /// <summary>
        /// Next collector in the chain; every result returned here comes from it.
        /// </summary>
        private readonly IEventServiceCollector _DecoratedCollector;

        /// <summary>
        /// Initializes a new instance of the decorator.
        /// </summary>
        /// <param name="decoratedCollector">The implementation of the EventServiceCollector to decorate. (Inject implementation)</param>
        /// <param name="authorizationStructure">The authorization structure. (Inject implementation)</param>
        public EventServiceCollectorElmerioPrincipalDecorator(IEventServiceCollector decoratedCollector, ZenmeDor.IAuthorizationStructure authorizationStructure)
        {
            // Rejecting nulls here makes a missing argument fail at construction instead of at the
            // first forwarded call.
            if (decoratedCollector == null)
            {
                throw new ArgumentNullException("decoratedCollector");
            }

            if (authorizationStructure == null)
            {
                throw new ArgumentNullException("authorizationStructure");
            }

            _DecoratedCollector = decoratedCollector;
            _AuthorizationStructure = authorizationStructure;
        }

        /// <summary>
        /// Returns all new notifications from all services serialized and stored in bytes
        /// </summary>
        /// <param name="remotingClientId">Client id of the client requesting the information.  The client Id is used for all subsequent requests</param>
        /// <returns></returns>
        public byte[][] CollectRemotingNotifications(System.Guid remotingClientId)
        {
            // The array is built by the wrapped collector while the scope is still open, because
            // the return value is evaluated before the using block disposes it.
            using (CreatePrincipalScope())
                return _DecoratedCollector.CollectRemotingNotifications(remotingClientId);
        }

        /// <summary>
        /// Returns a boolean to be deserialized at the client to test whether a connection has been established
        /// </summary>
        /// <returns>True</returns>
        public bool TestConnection()
        {
            // Even the connection test runs inside a scope, so it also depends on scope creation
            // succeeding.
            using (CreatePrincipalScope())
                return _DecoratedCollector.TestConnection();
        }

        /// <summary>
        /// Returns all service processes that communicate with the event broker.
        /// </summary>
        /// <returns>Serialized object containing the service process details</returns>
        public IEnumerable<Elmerio.Notification.IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            // The scope is disposed when this method returns; any work a lazily evaluated sequence
            // defers runs later, outside the scope.
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetCurrentServiceProcesses();
        }

        #region IAgentEngineCollector Implementation

        /// <summary>
        /// Agent methods follow the same pattern: open a scope, forward, dispose.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgents()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetAgents();
        }
        /// <summary>
        /// The type string is forwarded without a check; null handling belongs to the wrapped
        /// collector.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgentsOfType(string type)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetAgentsOfType(type);
        }
        /// <summary>
        /// For void calls the scope lasts exactly as long as the wrapped call, including when it
        /// throws.
        /// </summary>
        public void AddAgent(AgentInformation agentInformation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddAgent(agentInformation);
        }
        public void UpdateAgent(AgentInformation agentInformation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.UpdateAgent(agentInformation);
        }
        public void RemoveAgent(Guid agentId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RemoveAgent(agentId);
        }
        /// <summary>
        /// Both the details element and the returned element are passed through as the same
        /// references.
        /// </summary>
        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.ExecuteAgainstAgent(agentId, details);
        }
        #endregion

        #region IOperationEngineCollector Implementation

        /// <summary>
        /// Operation-list methods forward one to one, with arguments in their original order.
        /// </summary>
        public IEnumerable<XElement> GetAllOperationLists()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetAllOperationLists();
        }

        /// <summary>
        /// The id sequence is handed over as is and enumerated only by the wrapped collector.
        /// </summary>
        public IEnumerable<XElement> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetOperationLists(operationListIds);
        }

        public void RemoveOperationAgents(Guid agentId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RemoveOperationAgents(agentId);
        }

        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RemoveAgentFromOperation(operationListId, operationId, agentId);
        }

        public IEnumerable<XElement> GetOperationListsWithName(string name)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetOperationListsWithName(name);
        }

        /// <summary>
        /// The status object comes straight from the wrapped collector.
        /// </summary>
        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetOperationListLastExecutionStatus(operationListId);
        }

        public void AddOperationList(XElement operationList)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddOperationList(operationList);
        }

        public void UpdateOperationList(XElement operationList)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.UpdateOperationList(operationList);
        }

        /// <summary>
        /// Skeleton lists use BasicOperationListInformation instead of XML, but are forwarded the
        /// same way.
        /// </summary>
        public void AddSkeletonOperationList(BasicOperationListInformation operationList)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddSkeletonOperationList(operationList);
        }

        public void UpdateSkeletonOperationList(BasicOperationListInformation operationList)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.UpdateSkeletonOperationList(operationList);
        }

        public void DeleteOperationList(Guid id)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.DeleteOperationList(id);
        }

        /// <summary>
        /// The enabled flag is passed through; this wrapper does not read or change it.
        /// </summary>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.ToggleOperationListEnabled(id, enabled);
        }

        public void RunOperationList(Guid id)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RunOperationList(id);
        }

        public void SetCheckOperation(Guid operationListId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.SetCheckOperation(operationListId, operation);
        }

        public void RemoveCheckOperation(Guid operationListId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RemoveCheckOperation(operationListId);
        }

        public void AddOperation(Guid operationListId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddOperation(operationListId, operation);
        }

        /// <summary>
        /// The old operation id and the new operation element keep their positions when forwarded.
        /// </summary>
        public void UpdateOperation(Guid operationListId, Guid oldOperationId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.UpdateOperation(operationListId, oldOperationId, operation);
        }

        /// <summary>
        /// The Add and Insert variants below differ only in the wrapped method they call.
        /// </summary>
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddNextOperation(operationListId, parentOperationId, operation);
        }

        public void AddChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddChildOperation(operationListId, parentOperationId, operation);
        }

        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.InsertNextOperation(operationListId, parentOperationId, operation);
        }

        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.InsertChildOperation(operationListId, parentOperationId, operation);
        }

        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.DeleteOperation(operationListId, operationId);
        }

        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.PromoteOperation(operationListId, operationId);
        }

        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.DemoteOperation(operationListId, operationId);
        }

        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.MoveOperationUp(operationListId, operationId);
        }

        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.MoveOperationNext(operationListId, operationId);
        }
        /// <summary>
        /// The two operation ids are forwarded in the order received.
        /// </summary>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }

        /// <summary>
        /// Starting and stopping the scheduler run inside a scope like every other forwarded
        /// method.
        /// </summary>
        public void StartScheduler()
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.StartScheduler();
        }

        public void StopScheduler()
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.StopScheduler();
        }

        /// <summary>
        /// Timing elements are forwarded without inspection.
        /// </summary>
        public void AddNewTiming(Guid operationListId, XElement timing)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.AddNewTiming(operationListId, timing);
        }

        public void UpdateExistingTiming(Guid operationListId, XElement timing)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.UpdateExistingTiming(operationListId, timing);
        }

        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.DeleteTiming(operationListId, timingId);
        }

        /// <summary>
        /// Group assignment on an operation list is forwarded with both ids unchanged.
        /// </summary>
        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RemoveGroupFromOperationList(operationListId, groupId);
        }

        /// <summary>
        /// As with the other sequences, deferred enumeration would happen after this scope ends.
        /// </summary>
        public IEnumerable<XElement> GetSupportedPlugInOperations()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetSupportedPlugInOperations();
        }

        /// <summary>
        /// A plain property read with no scope: the wrapped collector's engine is returned
        /// directly.
        /// </summary>
        public IOperationEngine OperationEngine
        {
            get { return _DecoratedCollector.OperationEngine; }
        }

        public XElement GetOperationList(Guid id)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetOperationList(id);
        }

        public void CopyOperationList(Guid sourceOperationListId, string newOperationListName)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.CopyOperationList(sourceOperationListId, newOperationListName);
        }

        /// <summary>
        /// The dictionary instance produced by the wrapped collector is returned, not a copy.
        /// </summary>
        public Dictionary<string, string> GetOperations()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetOperations();
        }

        public Dictionary<string, string> GetCheckOperations()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetCheckOperations();
        }

        /// <summary>
        /// Automatic configure a FIM WMI agent specified by the agentId.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            // Forwarded with the agent id unchanged; the configuration work itself happens in the
            // wrapped collector.
            using (CreatePrincipalScope())
                _DecoratedCollector.AutoConfigureForFIMAgent(agentId);
        }

        /// <summary>
        /// Returns the last operation list execution status. This received an executing status even if the execution was triggered from the scheduling engine.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <returns>An instance of OperationListLastExecutionStatus.</returns>
        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            // Forwarded like the last-execution status call, but to the current-status method of
            // the wrapped collector.
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetOperationListCurrentExecutionStatus(operationListId);
        }

        #endregion
        #region IGroupEngineCollector Implementation

        /// <summary>
        /// Like OperationEngine, this reads through without creating a scope.
        /// </summary>
        public IGroupEngine GroupEngine
        {
            get { return _DecoratedCollector.GroupEngine; }
        }

        /// <summary>
        /// Group methods follow the same scope-and-forward pattern.
        /// </summary>
        public IEnumerable<Group> GetGroups()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetGroups();
        }
        public GroupContents GetGroupContents(Guid groupId)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetGroupContents(groupId);
        }
        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.SetGroupOnOperationList(operationListId, groupId);
        }
        /// <summary>
        /// The returned Guid is the one produced by the wrapped collector.
        /// </summary>
        public Guid AddGroup(GroupInformation group)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.AddGroup(group);
        }
        public void UpdateGroup(Group group)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.UpdateGroup(group);
        }
        public void RemoveGroup(Guid id)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.RemoveGroup(id);
        }

        #endregion
        #region ILicensingEngineCollector Implementation

        /// <summary>
        /// Retrieves a summary of all the license data
        /// </summary>
        /// <returns></returns>
        public EventBrokerLicenseSummary GetLicenseSummary()
        {
            // The summary is produced inside the scope and returned unchanged.
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetLicenseSummary();
        }

        /// <summary>
        /// The license bytes are forwarded as the same array.
        /// </summary>
        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.SubmitNewLicense(licenseFileStream);
        }


        #endregion
        #region ILoggingEngineCollector Implementation

        /// <summary>
        /// Logging methods forward dates, search text and paging values unchanged.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetLogCount(date);
        }

        public int GetCurrentLogCount()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetCurrentLogCount();
        }

        public int GetLogSearchCount(DateTime date, string search)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetLogSearchCount(date, search);
        }

        public int GetCurrentLogSearchCount(string search)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetCurrentLogSearchCount(search);
        }

        /// <summary>
        /// The stream is obtained inside the scope, but the caller reads it after the scope has
        /// been disposed.
        /// </summary>
        public System.IO.Stream ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.ReadLogSearchSkipTake(date, search, skip, take);
        }

        public System.IO.Stream ReadLogSearch(DateTime date, string search)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.ReadLogSearch(date, search);
        }

        public System.IO.Stream ReadLogSkipTake(DateTime date, int skip, int take)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.ReadLogSkipTake(date, skip, take);
        }

        public System.IO.Stream ReadLog(DateTime date)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.ReadLog(date);
        }

        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetAvailableLogFileDates();
        }

        /// <summary>
        /// Reading and saving the logging configuration both go through their own scopes.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetLoggingEngineConfiguration();
        }

        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            using (CreatePrincipalScope())
                _DecoratedCollector.SaveLoggingEngineConfiguration(configurationInformation);
        }

        /// <summary>
        /// As with the other stream methods, only opening the file falls inside the scope.
        /// </summary>
        public System.IO.Stream DownloadLogFile(DateTime date)
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.DownloadLogFile(date);
        }

        #endregion

        #region Implementation of IEventServiceCollector

        /// <summary>
        /// Queues a job described by the given details
        /// </summary>
        /// <param name="jobDetails">Job details as an Xml structure</param>
        public void QueueJob(XElement jobDetails)
        {
            // The job element is forwarded without inspection.
            using (CreatePrincipalScope())
                _DecoratedCollector.QueueJob(jobDetails);
        }

        /// <summary>
        /// sYou must use the Framework.Security.AuthorizationStructure and
        /// Framework.Security.AuthorizationRoles classes
        /// to serialize this information so that they may be rebuilt properly
        /// </summary>
        /// <returns>A definition of structure</returns>
        public XElement GetAuthorizationStructure()
        {
            // The returned element comes from the wrapped collector, not from the authorization
            // structure held by this class.
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetAuthorizationStructure();
        }

        /// <summary>
        /// You must use the Framework.Security.AuthorizationStructure and Framework.Security.AuthorizationRoles classes
        /// to serialize this information so that they may be rebuilt properly
        /// </summary>
        /// <returns>The selection of authorization roles for the given role</returns>
        public XElement GetAuthorizationRoles()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetAuthorizationRoles();
        }

        /// <summary>
        /// Gets a summary of the current state
        /// </summary>
        /// <returns>An 'EventBrokerStatus' XElement with summary information.</returns>
        public XElement GetStatus()
        {
            // The status element is returned unchanged.
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetStatus();
        }

        #endregion
        #region Implementation of IAlertEngineCollector

        /// <summary>
        /// The array is produced inside the scope and returned as is.
        /// </summary>
        public AlertInformation[] GetCurrentAlerts()
        {
            using (CreatePrincipalScope())
                return _DecoratedCollector.GetCurrentAlerts();
        }

        #endregion

        /// <summary>
        /// Each call gets its own new scope, returned as IDisposable so callers can only dispose
        /// it, which ends the scope for that one forwarded call.
        /// </summary>
        private IDisposable CreatePrincipalScope()
        {
            return new ZenmeDor.ElmerioPrincipalScope(_AuthorizationStructure);
        }
    }
}
