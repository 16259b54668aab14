using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Elmerio.Notification;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The client of the Event Broker service's management endpoint, as the management studio uses it.
    /// </summary>
    public interface IEventServiceClient
    {
        /// <summary>
        /// Gets the status.
        /// </summary>
        IEventClientStatus GetStatus();

        /// <summary>
        /// Gets the operation list current execution status.
        /// </summary>
        OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId);

        /// <summary>
        /// Gets the operation list last execution status.
        /// </summary>
        OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId);

        /// <summary>
        /// Gets the all operation lists.
        /// </summary>
        IEnumerable<IOperationListInformation> GetAllOperationLists();

        /// <summary>
        /// Gets the operation lists.
        /// </summary>
        IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> operationListIds);

        /// <summary>
        /// Gets the operation list.
        /// </summary>
        IOperationListInformation GetOperationList(Guid id);

        /// <summary>
        /// Runs the operation list.
        /// </summary>
        void RunOperationList(Guid id);

        /// <summary>
        /// Toggles the operation list enabled.
        /// </summary>
        void ToggleOperationListEnabled(Guid id, bool enabled);

        /// <summary>
        /// Adds the operation list.
        /// </summary>
        void AddOperationList(IOperationListInformation operationListInformation);

        /// <summary>
        /// Updates the operation list.
        /// </summary>
        void UpdateOperationList(IOperationListInformation operationListInformation);

        /// <summary>
        /// Adds the skeleton operation list.
        /// </summary>
        void AddSkeletonOperationList(BasicOperationListInformation operationList);

        /// <summary>
        /// Updates the skeleton operation list.
        /// </summary>
        void UpdateSkeletonOperationList(BasicOperationListInformation operationList);

        /// <summary>
        /// Deletes the operation list.
        /// </summary>
        void DeleteOperationList(Guid id);

        /// <summary>
        /// Sets the check operation.
        /// </summary>
        void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation);

        /// <summary>
        /// Removes the check operation.
        /// </summary>
        void RemoveCheckOperation(Guid operationListId);

        /// <summary>
        /// Adds the operation.
        /// </summary>
        void AddOperation(Guid operationListId, IOperationConfigurationInformation operation);

        /// <summary>
        /// Updates the operation.
        /// </summary>
        void UpdateOperation(Guid operationListId, Guid oldOperationId, IOperationConfigurationInformation operation);

        /// <summary>
        /// Adds the next operation.
        /// </summary>
        void AddNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);

        /// <summary>
        /// Adds the child operation.
        /// </summary>
        void AddChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);

        /// <summary>
        /// Inserts the next operation.
        /// </summary>
        void InsertNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);

        /// <summary>
        /// Inserts the child operation.
        /// </summary>
        void InsertChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);

        /// <summary>
        /// Deletes the operation.
        /// </summary>
        void DeleteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// Promotes the operation.
        /// </summary>
        void PromoteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// Demotes the operation.
        /// </summary>
        void DemoteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// Moves the operation up.
        /// </summary>
        void MoveOperationUp(Guid operationListId, Guid operationId);

        /// <summary>
        /// Moves the operation next.
        /// </summary>
        void MoveOperationNext(Guid operationListId, Guid operationId);

        /// <summary>
        /// Swaps the operation value.
        /// </summary>
        void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId);

        /// <summary>
        /// Adds the new timing.
        /// </summary>
        void AddNewTiming(Guid operationListId, ITiming timing);

        /// <summary>
        /// Updates the existing timing.
        /// </summary>
        void UpdateExistingTiming(Guid operationListId, ITiming timing);

        /// <summary>
        /// Deletes the timing.
        /// </summary>
        void DeleteTiming(Guid operationListId, Guid timingId);

        /// <summary>
        /// Gets the groups.
        /// </summary>
        IEnumerable<IGroup> GetGroups();

        /// <summary>
        /// Gets the group contents.
        /// </summary>
        IGroupContents GetGroupContents(Guid groupId);

        /// <summary>
        /// Adds the group.
        /// </summary>
        Guid AddGroup(GroupInformation group);

        /// <summary>
        /// Updates the group.
        /// </summary>
        void UpdateGroup(Group group);

        /// <summary>
        /// Removes the group.
        /// </summary>
        void RemoveGroup(Guid id);

        /// <summary>
        /// Sets the group on operation list.
        /// </summary>
        void SetGroupOnOperationList(Guid operationListId, Guid groupId);

        /// <summary>
        /// Sets the trigger group on operation list.
        /// </summary>
        void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId);

        /// <summary>
        /// Removes the group from operation list.
        /// </summary>
        void RemoveGroupFromOperationList(Guid operationListId, Guid groupId);

        /// <summary>
        /// Gets the agents.
        /// </summary>
        IEnumerable<AgentInformation> GetAgents();

        /// <summary>
        /// Gets the agents.
        /// </summary>
        IEnumerable<AgentInformation> GetAgents(string type);

        /// <summary>
        /// Adds the agent.
        /// </summary>
        void AddAgent(AgentInformation agentInformation);

        /// <summary>
        /// Updates the agent.
        /// </summary>
        void UpdateAgent(AgentInformation agentInformation);

        /// <summary>
        /// Removes the agent.
        /// </summary>
        void RemoveAgent(Guid agentId);

        /// <summary>
        /// Gets the supported plug in operations.
        /// </summary>
        IEnumerable<IOperationFactoryDetails> GetSupportedPlugInOperations();

        /// <summary>
        /// Starts the scheduler.
        /// </summary>
        void StartScheduler();

        /// <summary>
        /// Stops the scheduler.
        /// </summary>
        void StopScheduler();

        /// <summary>
        /// Gets the authorization structure.
        /// </summary>
        XElement GetAuthorizationStructure();

        /// <summary>
        /// Gets the authorization roles.
        /// </summary>
        XElement GetAuthorizationRoles();

        /// <summary>
        /// Gets the management agent names.
        /// </summary>
        Dictionary<string, Guid> GetManagementAgentNames(Guid agentId);

        /// <summary>
        /// Gets the management agent run profiles.
        /// </summary>
        Dictionary<string, Guid> GetManagementAgentRunProfiles(Guid agentId, Guid managementAgentId);

        /// <summary>
        /// Gets the identity broker adapters.
        /// </summary>
        IEnumerable<KeyValuePair<Guid, string>> GetIdentityBrokerAdapters(Guid agentId);

        /// <summary>
        /// Refresh agent.
        /// </summary>
        void RefreshAgent(Guid agentId);

        /// <summary>
        /// Gets the license summary.
        /// </summary>
        EventBrokerLicenseSummary GetLicenseSummary();

        /// <summary>
        /// Gets the log count.
        /// </summary>
        int GetLogCount(DateTime date);

        /// <summary>
        /// Gets the current log count.
        /// </summary>
        int GetCurrentLogCount();

        /// <summary>
        /// Gets the log search count.
        /// </summary>
        int GetLogSearchCount(DateTime date, string search);

        /// <summary>
        /// Gets the current log search count.
        /// </summary>
        int GetCurrentLogSearchCount(string search);

        /// <summary>
        /// Reads the log search skip take.
        /// </summary>
        IEnumerable<ILogEntry> ReadLogSearchSkipTake(DateTime date, string search, int skip, int take);

        /// <summary>
        /// Reads the log search.
        /// </summary>
        IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search);

        /// <summary>
        /// Reads the log skip take.
        /// </summary>
        IEnumerable<ILogEntry> ReadLogSkipTake(DateTime date, int skip, int take);

        /// <summary>
        /// Reads the log.
        /// </summary>
        IEnumerable<ILogEntry> ReadLog(DateTime date);

        /// <summary>
        /// Gets the available log file dates.
        /// </summary>
        IEnumerable<DateTime> GetAvailableLogFileDates();

        /// <summary>
        /// Gets the logging engine configuration.
        /// </summary>
        LoggingEngineConfigurationInformation GetLoggingEngineConfiguration();

        /// <summary>
        /// Saves the logging engine configuration.
        /// </summary>
        void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation);

        /// <summary>
        /// Downloads the log file.
        /// </summary>
        Stream DownloadLogFile(DateTime date);

        /// <summary>
        /// Submits the license file.
        /// </summary>
        void SubmitLicenseFile(byte[] licenseFileStream);

        /// <summary>
        /// Gets the operations.
        /// </summary>
        Dictionary<string, string> GetOperations();

        /// <summary>
        /// Gets the check operations.
        /// </summary>
        Dictionary<string, string> GetCheckOperations();

        /// <summary>
        /// Automatically configure for FIM agent.
        /// </summary>
        void AutoConfigureForFIMAgent(Guid agentId);

        /// <summary>
        /// Gets the current alerts.
        /// </summary>
        AlertInformation[] GetCurrentAlerts();

        /// <summary>
        /// Copies the operation list.
        /// </summary>
        void CopyOperationList(Guid sourceOperationListId, string newOperationListName);

        /// <summary>
        /// Collects the remoting notifications.
        /// </summary>
        byte[][] CollectRemotingNotifications(Guid remotingClientId);

        /// <summary>
        /// Tests the connection.
        /// </summary>
        bool TestConnection();

        /// <summary>
        /// Gets the current service processes.
        /// </summary>
        IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses();
    }
}
