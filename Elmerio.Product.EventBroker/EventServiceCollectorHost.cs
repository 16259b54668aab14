using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Host container for <see cref="IEventServiceCollector"/> instance and its functionality
    /// </summary>
    [ServiceBehavior(Name = "EventBrokerManagementStudio", InstanceContextMode = InstanceContextMode.Single, Namespace = "http://www.telbetix.net/EventBroker", IncludeExceptionDetailInFaults = true, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [ServiceKnownType("KnownTypes", typeof(EventServiceCollectionContractHelper))]
    public class EventServiceCollectorHost : IEventServiceCollector
    {
        #region Private Variables

        /// <summary>
        /// This is the only state the host keeps. It is set once in the constructor and never
        /// reassigned, so every member below forwards to the same collector for the life of the
        /// service.
        /// </summary>
        private readonly IEventServiceCollector _DecoratedCollector;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the EventServiceCollectorHost class.
        /// </summary>
        /// <param name="decoratedCollector"></param>
        public EventServiceCollectorHost(IEventServiceCollector decoratedCollector)
        {
            // This check is the only validation the host does. Because it happens here, no
            // forwarding member below needs its own null check on the field. A host built with
            // null fails at construction rather than on the first remote call.
            if (decoratedCollector == null)
            {
                throw new ArgumentNullException("decoratedCollector");
            }

            // The singleton service instance holds this reference. With InstanceContextMode.Single
            // and ConcurrencyMode.Multiple, WCF can run several requests against it at once. The
            // host adds no locking, so the decorated collector must tolerate concurrent calls on
            // all of its members.
            _DecoratedCollector = decoratedCollector;
        }

        #endregion

        #region IRemotingNotificationSerializationCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public byte[][] CollectRemotingNotifications(Guid remotingClientId)
        {
            // Each call passes the client id through unchanged. The arrays of serialized
            // notifications are returned exactly as the decorated collector builds them, and this
            // layer neither filters nor copies them.
            return _DecoratedCollector.CollectRemotingNotifications(remotingClientId);
        }

        #endregion

        #region IServiceCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            return _DecoratedCollector.TestConnection();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Elmerio.Notification.IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            // The sequence is returned without being enumerated. If the decorated collector yields
            // it lazily, the work and any exception happen when WCF serializes the reply, after
            // this method has returned.
            return _DecoratedCollector.GetCurrentServiceProcesses();
        }

        #endregion

        #region IAgentEngineCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AgentInformation> GetAgents()
        {
            // The sequence is returned unenumerated, as with the other sequence-returning members.
            // Failures inside a lazy sequence surface during reply serialization, not inside this
            // call.
            return _DecoratedCollector.GetAgents();
        }

        /// <summary>
        /// Calls the same method on the decorated collector. The type text is forwarded unchanged,
        /// so matching rules and the result for null or unknown types are decided downstream.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgentsOfType(string type)
        {
            return _DecoratedCollector.GetAgentsOfType(type);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="agentInformation"></param>
        public void AddAgent(AgentInformation agentInformation)
        {
            _DecoratedCollector.AddAgent(agentInformation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="agentInformation"></param>
        public void UpdateAgent(AgentInformation agentInformation)
        {
            _DecoratedCollector.UpdateAgent(agentInformation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="agentId"></param>
        public void RemoveAgent(Guid agentId)
        {
            _DecoratedCollector.RemoveAgent(agentId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="agentId"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public System.Xml.Linq.XElement ExecuteAgainstAgent(Guid agentId, System.Xml.Linq.XElement details)
        {
            // The request element is forwarded by reference and the reply element is returned as
            // produced. This layer neither inspects nor validates the XML exchanged with the
            // agent.
            return _DecoratedCollector.ExecuteAgainstAgent(agentId, details);
        }

        #endregion

        #region IOperationEngineCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public IEnumerable<XElement> GetAllOperationLists()
        {
            // Operation lists travel as XML elements. Because they are returned without
            // enumeration, a lazy sequence is evaluated only while the reply is being written.
            return _DecoratedCollector.GetAllOperationLists();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public IEnumerable<XElement> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            // The id sequence is forwarded as given. Empty input, duplicate ids and ids that do
            // not exist are handled by the decorated collector.
            return _DecoratedCollector.GetOperationLists(operationListIds);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void RemoveOperationAgents(Guid agentId)
        {
            _DecoratedCollector.RemoveOperationAgents(agentId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            _DecoratedCollector.RemoveAgentFromOperation(operationListId, operationId, agentId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public IEnumerable<XElement> GetOperationListsWithName(string name)
        {
            return _DecoratedCollector.GetOperationListsWithName(name);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            // The last execution status is read straight from the decorated collector. No caching
            // happens here, so two calls can observe different results.
            return _DecoratedCollector.GetOperationListLastExecutionStatus(operationListId);
        }


        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void AddOperationList(XElement operationList)
        {
            _DecoratedCollector.AddOperationList(operationList);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void UpdateOperationList(XElement operationList)
        {
            _DecoratedCollector.UpdateOperationList(operationList);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void AddSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _DecoratedCollector.AddSkeletonOperationList(operationList);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void UpdateSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _DecoratedCollector.UpdateSkeletonOperationList(operationList);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void DeleteOperationList(Guid id)
        {
            _DecoratedCollector.DeleteOperationList(id);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            _DecoratedCollector.ToggleOperationListEnabled(id, enabled);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void RunOperationList(Guid id)
        {
            // This call returns when the decorated collector returns. Whether the run completes
            // before that point is decided downstream.
            _DecoratedCollector.RunOperationList(id);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operation"></param>
        public void SetCheckOperation(Guid operationListId, XElement operation)
        {
            _DecoratedCollector.SetCheckOperation(operationListId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        public void RemoveCheckOperation(Guid operationListId)
        {
            _DecoratedCollector.RemoveCheckOperation(operationListId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operation"></param>
        public void AddOperation(Guid operationListId, XElement operation)
        {
            _DecoratedCollector.AddOperation(operationListId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="oldOperationId"></param>
        /// <param name="operation"></param>
        public void UpdateOperation(Guid operationListId, Guid oldOperationId, XElement operation)
        {
            // The old id identifies the operation to replace, and the element carries its new
            // content. Both are forwarded together, so the decorated collector sees them as one
            // request.
            _DecoratedCollector.UpdateOperation(operationListId, oldOperationId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="parentOperationId"></param>
        /// <param name="operation"></param>
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _DecoratedCollector.AddNextOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="parentOperationId"></param>
        /// <param name="operation"></param>
        public void AddChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _DecoratedCollector.AddChildOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="parentOperationId"></param>
        /// <param name="operation"></param>
        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _DecoratedCollector.InsertNextOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="parentOperationId"></param>
        /// <param name="operation"></param>
        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            _DecoratedCollector.InsertChildOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operationId"></param>
        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            _DecoratedCollector.DeleteOperation(operationListId, operationId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operationId"></param>
        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            _DecoratedCollector.PromoteOperation(operationListId, operationId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operationId"></param>
        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            _DecoratedCollector.DemoteOperation(operationListId, operationId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operationId"></param>
        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            _DecoratedCollector.MoveOperationUp(operationListId, operationId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="operationListId"></param>
        /// <param name="operationId"></param>
        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            _DecoratedCollector.MoveOperationNext(operationListId, operationId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            // The two ids are forwarded in the given order. Passing the same id twice is not
            // rejected here.
            _DecoratedCollector.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }
        
        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void StartScheduler()
        {
            // Starting and stopping the scheduler are plain forwards. Because calls can run
            // concurrently, a start and a stop may reach the decorated collector at the same time.
            _DecoratedCollector.StartScheduler();
        }
        
        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void StopScheduler()
        {
            _DecoratedCollector.StopScheduler();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void AddNewTiming(Guid operationListId, XElement timing)
        {
            _DecoratedCollector.AddNewTiming(operationListId, timing);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void UpdateExistingTiming(Guid operationListId, XElement timing)
        {
            _DecoratedCollector.UpdateExistingTiming(operationListId, timing);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            _DecoratedCollector.DeleteTiming(operationListId, timingId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _DecoratedCollector.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            _DecoratedCollector.RemoveGroupFromOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public IEnumerable<XElement> GetSupportedPlugInOperations()
        {
            return _DecoratedCollector.GetSupportedPlugInOperations();
        }

        /// <summary>
        /// Retrieves the operation engine
        /// </summary>
        public IOperationEngine OperationEngine
        {
            // This property exposes the decorated collector's engine object itself, not a copy, so
            // callers share its state.
            get { return _DecoratedCollector.OperationEngine; }
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public XElement GetOperationList(Guid id)
        {
            return _DecoratedCollector.GetOperationList(id);
        }

        /// <summary>
        /// Calls same method on the decorated collector
        /// </summary>
        public void CopyOperationList(Guid sourceOperationListId, string newOperationListName)
        {
            _DecoratedCollector.CopyOperationList(sourceOperationListId, newOperationListName);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetOperations()
        {
            return _DecoratedCollector.GetOperations();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCheckOperations()
        {
            return _DecoratedCollector.GetCheckOperations();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="agentId"></param>
        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            _DecoratedCollector.AutoConfigureForFIMAgent(agentId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            return _DecoratedCollector.GetOperationListCurrentExecutionStatus(operationListId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public XElement GetStatus()
        {
            return _DecoratedCollector.GetStatus();
        }

        #endregion

        #region IOperationEngineCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void QueueJob(XElement jobDetails)
        {
            // The job details element is forwarded unchanged. Queueing rules and the handling of
            // malformed XML live in the decorated collector.
            _DecoratedCollector.QueueJob(jobDetails);
        }

        #endregion

        #region IAuthorizationCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public XElement GetAuthorizationStructure()
        {
            return _DecoratedCollector.GetAuthorizationStructure();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public XElement GetAuthorizationRoles()
        {
            return _DecoratedCollector.GetAuthorizationRoles();
        }

        #endregion

        #region IAlertEngineCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public AlertInformation[] GetCurrentAlerts()
        {
            return _DecoratedCollector.GetCurrentAlerts();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public IGroupEngine GroupEngine
        {
            // This returns the decorated collector's group engine instance. Callers holding it
            // operate on shared state.
            get { return _DecoratedCollector.GroupEngine; }
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public IEnumerable<Group> GetGroups()
        {
            return _DecoratedCollector.GetGroups();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public GroupContents GetGroupContents(Guid groupId)
        {
            return _DecoratedCollector.GetGroupContents(groupId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _DecoratedCollector.SetGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public Guid AddGroup(GroupInformation group)
        {
            // The returned id comes from the decorated collector. This layer does not generate or
            // check it.
            return _DecoratedCollector.AddGroup(group);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void UpdateGroup(Group group)
        {
            _DecoratedCollector.UpdateGroup(group);
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        public void RemoveGroup(Guid id)
        {
            _DecoratedCollector.RemoveGroup(id);
        }

        #endregion

        #region ILicensingEngineCollector Members

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public EventBrokerLicenseSummary GetLicenseSummary()
        {
            return _DecoratedCollector.GetLicenseSummary();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="licenseFileStream"></param>
        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            // The licence bytes are forwarded as received. Null or empty arrays are not checked
            // here, so rejection of an invalid licence happens downstream.
            _DecoratedCollector.SubmitNewLicense(licenseFileStream);
        }

        #endregion

        #region ILoggingEngineCollector Members

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int GetLogCount(DateTime date)
        {
            // Log counts are computed by the decorated collector for each request. They can change
            // between a count call and a later read, so page boundaries worked out from a count
            // may shift.
            return _DecoratedCollector.GetLogCount(date);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <returns></returns>
        public int GetCurrentLogCount()
        {
            return _DecoratedCollector.GetCurrentLogCount();
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int GetLogSearchCount(DateTime date, string search)
        {
            // This count uses the same search text that the read methods take. Both must receive
            // identical text for a count to describe the read that follows it.
            return _DecoratedCollector.GetLogSearchCount(date, search);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <returns></returns>
        public int GetCurrentLogSearchCount(string search)
        {
            return _DecoratedCollector.GetCurrentLogSearchCount(search);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Stream ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            // The stream comes back from the decorated collector as is. This method neither reads,
            // rewinds nor disposes it, so it reaches the caller positioned wherever the decorated
            // collector left it. Skip and take are passed on without range checks, so negative or
            // oversized values are handled, or rejected, downstream.
            return _DecoratedCollector.ReadLogSearchSkipTake(date, search, skip, take);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Stream ReadLogSearch(DateTime date, string search)
        {
            // The search text is forwarded unchanged. Null or empty search strings are not
            // normalised here, so what they match depends on the decorated collector.
            return _DecoratedCollector.ReadLogSearch(date, search);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Stream ReadLogSkipTake(DateTime date, int skip, int take)
        {
            // Skip and take are forwarded without validation. Paging rules, such as what a skip
            // past the end returns, belong to the decorated collector.
            return _DecoratedCollector.ReadLogSkipTake(date, skip, take);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Stream ReadLog(DateTime date)
        {
            // The date is passed with its Kind and time parts intact. Any reduction to a calendar
            // day happens downstream.
            return _DecoratedCollector.ReadLog(date);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            // The dates are returned as produced by the decorated collector. Their order and
            // whether duplicates appear are not enforced here.
            return _DecoratedCollector.GetAvailableLogFileDates();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <returns></returns>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            return _DecoratedCollector.GetLoggingEngineConfiguration();
        }

        /// <summary>
        /// Calls the same method on the decorated collector
        /// </summary>
        /// <param name="configurationInformation"></param>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            // The configuration object is saved through the decorated collector without validation
            // or merging in this layer.
            _DecoratedCollector.SaveLoggingEngineConfiguration(configurationInformation);
        }

        /// <summary>
        /// Calls the same method on the decorated method
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Stream DownloadLogFile(DateTime date)
        {
            // The returned stream is not buffered or copied here. The decorated collector is
            // responsible for opening it in a state the caller can read from the start.
            return _DecoratedCollector.DownloadLogFile(date);
        }

        #endregion
    }
}
