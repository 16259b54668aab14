using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using System.Xml.Linq;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Checks the roles of <see cref="EventServiceSecurityRoles"/> before each management operation: reads need the
    /// area's Read role, additions its Create role, changes its Edit role and removals its Delete role; the service,
    /// licence and alert operations need the Service Read role. The check runs against the current principal, which
    /// <see cref="EventServiceCollectorElmerioPrincipalDecorator"/> sets for each call; a caller outside the role
    /// gets a <see cref="System.Security.SecurityException"/>.
    /// </summary>
    public class EventServiceCollectorSecurityDecorator : IEventServiceCollector
    {
        /// <summary>
        /// The collector called once the role check passes.
        /// </summary>
        private readonly IEventServiceCollector _DecoratedCollector;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventServiceCollectorSecurityDecorator"/> class.
        /// </summary>
        /// <param name="decoratedCollector">The collector called once the role check passes.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="decoratedCollector"/> is null.</exception>
        public EventServiceCollectorSecurityDecorator(IEventServiceCollector decoratedCollector)
        {
            if (decoratedCollector == null)
            {
                throw new ArgumentNullException("decoratedCollector");
            }

            _DecoratedCollector = decoratedCollector;
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's CollectRemotingNotifications.
        /// </summary>
        public byte[][] CollectRemotingNotifications(Guid remotingClientId)
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            return _DecoratedCollector.CollectRemotingNotifications(remotingClientId);
        }

        /// <summary>
        /// Forwards without a role check to the decorated collector's TestConnection.
        /// </summary>
        public bool TestConnection()
        {
            return _DecoratedCollector.TestConnection();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's GetCurrentServiceProcesses.
        /// </summary>
        public IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            return _DecoratedCollector.GetCurrentServiceProcesses();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.AgentsReadRole"/> role, then forwards to the decorated collector's GetAgents.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgents()
        {
            Demand(EventServiceSecurityRoles.AgentsReadRole);
            return _DecoratedCollector.GetAgents();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.AgentsReadRole"/> role, then forwards to the decorated collector's GetAgentsOfType.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgentsOfType(string type)
        {
            Demand(EventServiceSecurityRoles.AgentsReadRole);
            return _DecoratedCollector.GetAgentsOfType(type);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.AgentsAddRole"/> role, then forwards to the decorated collector's AddAgent.
        /// </summary>
        public void AddAgent(AgentInformation agentInformation)
        {
            Demand(EventServiceSecurityRoles.AgentsAddRole);
            _DecoratedCollector.AddAgent(agentInformation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.AgentsEditRole"/> role, then forwards to the decorated collector's UpdateAgent.
        /// </summary>
        public void UpdateAgent(AgentInformation agentInformation)
        {
            Demand(EventServiceSecurityRoles.AgentsEditRole);
            _DecoratedCollector.UpdateAgent(agentInformation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.AgentsDeleteRole"/> role, then forwards to the decorated collector's RemoveAgent.
        /// </summary>
        public void RemoveAgent(Guid agentId)
        {
            Demand(EventServiceSecurityRoles.AgentsDeleteRole);
            _DecoratedCollector.RemoveAgent(agentId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.AgentsReadRole"/> role, then forwards to the decorated collector's ExecuteAgainstAgent.
        /// </summary>
        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            Demand(EventServiceSecurityRoles.AgentsReadRole);
            return _DecoratedCollector.ExecuteAgainstAgent(agentId, details);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetAllOperationLists.
        /// </summary>
        public IEnumerable<XElement> GetAllOperationLists()
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetAllOperationLists();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetOperationLists.
        /// </summary>
        public IEnumerable<XElement> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetOperationLists(operationListIds);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's RemoveOperationAgents.
        /// </summary>
        public void RemoveOperationAgents(Guid agentId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.RemoveOperationAgents(agentId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's RemoveAgentFromOperation.
        /// </summary>
        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.RemoveAgentFromOperation(operationListId, operationId, agentId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetOperationListsWithName.
        /// </summary>
        public IEnumerable<XElement> GetOperationListsWithName(string name)
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetOperationListsWithName(name);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetOperationListLastExecutionStatus.
        /// </summary>
        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetOperationListLastExecutionStatus(operationListId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's AddOperationList.
        /// </summary>
        public void AddOperationList(XElement operationList)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.AddOperationList(operationList);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's UpdateOperationList.
        /// </summary>
        public void UpdateOperationList(XElement operationList)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.UpdateOperationList(operationList);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's AddSkeletonOperationList.
        /// </summary>
        public void AddSkeletonOperationList(BasicOperationListInformation operationList)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.AddSkeletonOperationList(operationList);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's UpdateSkeletonOperationList.
        /// </summary>
        public void UpdateSkeletonOperationList(BasicOperationListInformation operationList)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.UpdateSkeletonOperationList(operationList);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsDeleteRole"/> role, then forwards to the decorated collector's DeleteOperationList.
        /// </summary>
        public void DeleteOperationList(Guid id)
        {
            Demand(EventServiceSecurityRoles.OperationsDeleteRole);
            _DecoratedCollector.DeleteOperationList(id);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's ToggleOperationListEnabled.
        /// </summary>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.ToggleOperationListEnabled(id, enabled);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's RunOperationList.
        /// </summary>
        public void RunOperationList(Guid id)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.RunOperationList(id);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's SetCheckOperation.
        /// </summary>
        public void SetCheckOperation(Guid operationListId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.SetCheckOperation(operationListId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's RemoveCheckOperation.
        /// </summary>
        public void RemoveCheckOperation(Guid operationListId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.RemoveCheckOperation(operationListId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's AddOperation.
        /// </summary>
        public void AddOperation(Guid operationListId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.AddOperation(operationListId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's UpdateOperation.
        /// </summary>
        public void UpdateOperation(Guid operationListId, Guid oldOperationId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.UpdateOperation(operationListId, oldOperationId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's AddNextOperation.
        /// </summary>
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.AddNextOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's AddChildOperation.
        /// </summary>
        public void AddChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.AddChildOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's InsertNextOperation.
        /// </summary>
        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.InsertNextOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's InsertChildOperation.
        /// </summary>
        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.InsertChildOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsDeleteRole"/> role, then forwards to the decorated collector's DeleteOperation.
        /// </summary>
        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            Demand(EventServiceSecurityRoles.OperationsDeleteRole);
            _DecoratedCollector.DeleteOperation(operationListId, operationId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's PromoteOperation.
        /// </summary>
        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.PromoteOperation(operationListId, operationId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's DemoteOperation.
        /// </summary>
        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.DemoteOperation(operationListId, operationId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's MoveOperationUp.
        /// </summary>
        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.MoveOperationUp(operationListId, operationId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's MoveOperationNext.
        /// </summary>
        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.MoveOperationNext(operationListId, operationId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's SwapOperationValue.
        /// </summary>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's StartScheduler.
        /// </summary>
        public void StartScheduler()
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.StartScheduler();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's StopScheduler.
        /// </summary>
        public void StopScheduler()
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.StopScheduler();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's AddNewTiming.
        /// </summary>
        public void AddNewTiming(Guid operationListId, XElement timing)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.AddNewTiming(operationListId, timing);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's UpdateExistingTiming.
        /// </summary>
        public void UpdateExistingTiming(Guid operationListId, XElement timing)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.UpdateExistingTiming(operationListId, timing);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsDeleteRole"/> role, then forwards to the decorated collector's DeleteTiming.
        /// </summary>
        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            Demand(EventServiceSecurityRoles.OperationsDeleteRole);
            _DecoratedCollector.DeleteTiming(operationListId, timingId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's SetTriggerGroupOnOperationList.
        /// </summary>
        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's RemoveGroupFromOperationList.
        /// </summary>
        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.RemoveGroupFromOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetSupportedPlugInOperations.
        /// </summary>
        public IEnumerable<XElement> GetSupportedPlugInOperations()
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetSupportedPlugInOperations();
        }

        /// <summary>
        /// Gets the operation engine of the decorated collector.
        /// </summary>
        public IOperationEngine OperationEngine
        {
            get { return _DecoratedCollector.OperationEngine; }
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetOperationList.
        /// </summary>
        public XElement GetOperationList(Guid id)
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetOperationList(id);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsAddRole"/> role, then forwards to the decorated collector's CopyOperationList.
        /// </summary>
        public void CopyOperationList(Guid sourceOperationListId, string newOperationListName)
        {
            Demand(EventServiceSecurityRoles.OperationsAddRole);
            _DecoratedCollector.CopyOperationList(sourceOperationListId, newOperationListName);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetOperations.
        /// </summary>
        public Dictionary<string, string> GetOperations()
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetOperations();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetCheckOperations.
        /// </summary>
        public Dictionary<string, string> GetCheckOperations()
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetCheckOperations();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's AutoConfigureForFIMAgent.
        /// </summary>
        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.AutoConfigureForFIMAgent(agentId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsReadRole"/> role, then forwards to the decorated collector's GetOperationListCurrentExecutionStatus.
        /// </summary>
        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            Demand(EventServiceSecurityRoles.OperationsReadRole);
            return _DecoratedCollector.GetOperationListCurrentExecutionStatus(operationListId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's GetStatus.
        /// </summary>
        public XElement GetStatus()
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            return _DecoratedCollector.GetStatus();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's QueueJob.
        /// </summary>
        public void QueueJob(XElement jobDetails)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.QueueJob(jobDetails);
        }

        /// <summary>
        /// Forwards without a role check to the decorated collector's GetAuthorizationStructure.
        /// </summary>
        public XElement GetAuthorizationStructure()
        {
            return _DecoratedCollector.GetAuthorizationStructure();
        }

        /// <summary>
        /// Forwards without a role check to the decorated collector's GetAuthorizationRoles.
        /// </summary>
        public XElement GetAuthorizationRoles()
        {
            return _DecoratedCollector.GetAuthorizationRoles();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's GetCurrentAlerts.
        /// </summary>
        public AlertInformation[] GetCurrentAlerts()
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            return _DecoratedCollector.GetCurrentAlerts();
        }

        /// <summary>
        /// Gets the group engine of the decorated collector.
        /// </summary>
        public IGroupEngine GroupEngine
        {
            get { return _DecoratedCollector.GroupEngine; }
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.GroupsReadRole"/> role, then forwards to the decorated collector's GetGroups.
        /// </summary>
        public IEnumerable<Group> GetGroups()
        {
            Demand(EventServiceSecurityRoles.GroupsReadRole);
            return _DecoratedCollector.GetGroups();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.GroupsReadRole"/> role, then forwards to the decorated collector's GetGroupContents.
        /// </summary>
        public GroupContents GetGroupContents(Guid groupId)
        {
            Demand(EventServiceSecurityRoles.GroupsReadRole);
            return _DecoratedCollector.GetGroupContents(groupId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.OperationsEditRole"/> role, then forwards to the decorated collector's SetGroupOnOperationList.
        /// </summary>
        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            Demand(EventServiceSecurityRoles.OperationsEditRole);
            _DecoratedCollector.SetGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.GroupsAddRole"/> role, then forwards to the decorated collector's AddGroup.
        /// </summary>
        public Guid AddGroup(GroupInformation group)
        {
            Demand(EventServiceSecurityRoles.GroupsAddRole);
            return _DecoratedCollector.AddGroup(group);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.GroupsEditRole"/> role, then forwards to the decorated collector's UpdateGroup.
        /// </summary>
        public void UpdateGroup(Group group)
        {
            Demand(EventServiceSecurityRoles.GroupsEditRole);
            _DecoratedCollector.UpdateGroup(group);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.GroupsDeleteRole"/> role, then forwards to the decorated collector's RemoveGroup.
        /// </summary>
        public void RemoveGroup(Guid id)
        {
            Demand(EventServiceSecurityRoles.GroupsDeleteRole);
            _DecoratedCollector.RemoveGroup(id);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's GetLicenseSummary.
        /// </summary>
        public EventBrokerLicenseSummary GetLicenseSummary()
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            return _DecoratedCollector.GetLicenseSummary();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's SubmitNewLicense.
        /// </summary>
        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            _DecoratedCollector.SubmitNewLicense(licenseFileStream);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's GetLogCount.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.GetLogCount(date);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's GetCurrentLogCount.
        /// </summary>
        public int GetCurrentLogCount()
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.GetCurrentLogCount();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's GetLogSearchCount.
        /// </summary>
        public int GetLogSearchCount(DateTime date, string search)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.GetLogSearchCount(date, search);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's GetCurrentLogSearchCount.
        /// </summary>
        public int GetCurrentLogSearchCount(string search)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.GetCurrentLogSearchCount(search);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's ReadLogSearchSkipTake.
        /// </summary>
        public Stream ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.ReadLogSearchSkipTake(date, search, skip, take);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's ReadLogSearch.
        /// </summary>
        public Stream ReadLogSearch(DateTime date, string search)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.ReadLogSearch(date, search);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's ReadLogSkipTake.
        /// </summary>
        public Stream ReadLogSkipTake(DateTime date, int skip, int take)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.ReadLogSkipTake(date, skip, take);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's ReadLog.
        /// </summary>
        public Stream ReadLog(DateTime date)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.ReadLog(date);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's GetAvailableLogFileDates.
        /// </summary>
        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.GetAvailableLogFileDates();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's GetLoggingEngineConfiguration.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.GetLoggingEngineConfiguration();
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.ServiceReadRole"/> role, then forwards to the decorated collector's SaveLoggingEngineConfiguration.
        /// </summary>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            Demand(EventServiceSecurityRoles.ServiceReadRole);
            _DecoratedCollector.SaveLoggingEngineConfiguration(configurationInformation);
        }

        /// <summary>
        /// Demands the caller be in the <see cref="EventServiceSecurityRoles.LoggingReadRole"/> role, then forwards to the decorated collector's DownloadLogFile.
        /// </summary>
        public Stream DownloadLogFile(DateTime date)
        {
            Demand(EventServiceSecurityRoles.LoggingReadRole);
            return _DecoratedCollector.DownloadLogFile(date);
        }

        /// <summary>
        /// Throws a <see cref="System.Security.SecurityException"/> unless the current principal is in the given role.
        /// </summary>
        /// <param name="role">The role demanded.</param>
        private static void Demand(string role)
        {
            new PrincipalPermission(null, role).Demand();
        }
    }
}
