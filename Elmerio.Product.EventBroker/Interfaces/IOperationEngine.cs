using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine that keeps the operation lists, schedules them and runs their operations.
    /// </summary>
    public interface IOperationEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn, INotificationSink<IGroupRemovedMessage>
    {
        /// <summary>
        /// Starts the scheduler.
        /// </summary>
        void StartScheduler();

        /// <summary>
        /// Stops the scheduler.
        /// </summary>
        void StopScheduler();

        /// <summary>
        /// Gets the operation lists.
        /// </summary>
        IEnumerable<IOperationListInformation> GetOperationLists();

        /// <summary>
        /// Gets the operation lists.
        /// </summary>
        IEnumerable<IOperationListInformation> GetOperationLists(string name);

        /// <summary>
        /// Gets the operation list.
        /// </summary>
        IOperationListInformation GetOperationList(Guid id);

        /// <summary>
        /// Gets the operation lists.
        /// </summary>
        IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> ids);

        /// <summary>
        /// Gets the operation plug ins.
        /// </summary>
        IEnumerable<IOperationFactory> GetOperationPlugIns();

        /// <summary>
        /// Gets the check operation plug ins.
        /// </summary>
        IEnumerable<ICheckOperationFactory> GetCheckOperationPlugIns();

        /// <summary>
        /// Adds the operation list.
        /// </summary>
        void AddOperationList(IOperationListInformation operationListInformation);

        /// <summary>
        /// Updates the operation list.
        /// </summary>
        void UpdateOperationList(IOperationListInformation operationListInformation);

        /// <summary>
        /// Adds the operation list.
        /// </summary>
        void AddOperationList(BasicOperationListInformation operationListInformation);

        /// <summary>
        /// Updates the operation list.
        /// </summary>
        void UpdateOperationList(BasicOperationListInformation operationListInformation);

        /// <summary>
        /// Deletes the operation list.
        /// </summary>
        void DeleteOperationList(Guid id);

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
        /// Gets the group contents.
        /// </summary>
        GroupContents GetGroupContents(Guid groupId);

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
        /// Gets the operation list statuses.
        /// </summary>
        IDictionary<Guid, IOperationListStatus> GetOperationListStatuses();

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
        /// Runs the operation list.
        /// </summary>
        void RunOperationList(Guid id);

        /// <summary>
        /// Toggles the operation list enabled.
        /// </summary>
        void ToggleOperationListEnabled(Guid id, bool enabled);

        /// <summary>
        /// Gets the operation lists in group.
        /// </summary>
        IDictionary<Guid, string> GetOperationListsInGroup(Guid groupId);

        /// <summary>
        /// Gets the operation list current execution status.
        /// </summary>
        OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId);

        /// <summary>
        /// Gets the operation list last execution status.
        /// </summary>
        OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId);

        /// <summary>
        /// Sets the check operation.
        /// </summary>
        void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation);

        /// <summary>
        /// Removes the check operation.
        /// </summary>
        void RemoveCheckOperation(Guid operationListId);

        /// <summary>
        /// Removes the operation agents.
        /// </summary>
        void RemoveOperationAgents(Guid agentId);

        /// <summary>
        /// Removes the agent from operation.
        /// </summary>
        void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId);

        /// <summary>
        /// Automatically configure for FIM agent.
        /// </summary>
        void AutoConfigureForFIMAgent(Guid agentId);
    }
}
