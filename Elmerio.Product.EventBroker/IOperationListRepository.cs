/*
 * Storage and notification contract for operation lists. It covers list definitions, the
 * operations in each list's tree, schedule timings, group membership, check operations, agents and
 * execution status. Every per-operation call takes the owning list id before the operation id. The
 * same contract also receives execution notifications and answers status queries.
 */
using System;
using System.Collections.Generic;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListRepository
    {
        /// <summary>
        /// Add and update each come in two overloads: one takes the full definition, the other only
        /// the basic fields.
        /// </summary>
        void AddOperationList(IOperationListInformation operationListInformation);
        void UpdateOperationList(IOperationListInformation operationListInformation);
        void AddOperationList(BasicOperationListInformation operationListInformation);
        void UpdateOperationList(BasicOperationListInformation operationListInformation);
        void RemoveOperationList(Guid operationListId);

        /// <summary>
        /// One request takes a list id; the other takes no id and returns the queued list to run.
        /// </summary>
        IOperationListInformation RequestOperationListForExecution(Guid operationListId);
        IOperationListInformation RequestQueuedOperationListForExecution();

        /// <summary>
        /// A name lookup returns a sequence, so one name can match several lists.
        /// </summary>
        IEnumerable<Guid> GetOperationListIds();
        IEnumerable<Guid> GetStartupOperationListIds();
        IEnumerable<IOperationListInformation> GetAllOperationLists();
        IEnumerable<IOperationListInformation> GetOperationLists(string name);
        IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> operationListIds);
        IOperationListInformation GetOperationList(Guid id);

        void AddOperation(Guid operationListId, IOperationConfigurationInformation operation);
        /// <summary>
        /// The old id is passed separately from the new configuration, whose OperationId can be
        /// set.
        /// </summary>
        void UpdateOperation(Guid operationListId, Guid oldOperationId, IOperationConfigurationInformation operation);
        /// <summary>
        /// Operations are placed relative to a parent in add or insert form, each as next or as
        /// child, matching RunNext and RunChild.
        /// </summary>
        void AddNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);
        void AddChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);
        void InsertNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);
        void InsertChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation);
        void DeleteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// A timing is saved as a full ITiming but deleted by id alone.
        /// </summary>
        void SaveTiming(Guid operationListId, ITiming timing);
        void DeleteTiming(Guid operationListId, Guid timingId);

        /// <summary>
        /// Group and trigger-group membership are set by separate calls but removed by a single
        /// call.
        /// </summary>
        GroupContents GetGroupContents(Guid groupId);
        void SetGroupOnOperationList(Guid operationListId, Guid groupId);
        void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId);
        void RemoveGroupFromOperationList(Guid operationListId, Guid groupId);
        /// <summary>
        /// The fault notification also carries a retry count and an exception, matching
        /// IOperationListFaultedEventArgs.
        /// </summary>
        void NotifyOperationListExecutionStart(Guid operationListId);
        void NotifyOperationStatusChanged(Guid operationListId, Guid operationId, IOperationStatus operationStatus);
        void NotifyOperationListExecutionComplete(Guid operationListId);
        void NotifyOperationListStopped(Guid operationListId, Guid operationId);
        void NotifyOperationListOperationFaulted(Guid operationListId, Guid operationId, int retryCount, Exception exception);

        IDictionary<Guid, IOperationListStatus> GetOperationListStatuses();

        void PromoteOperation(Guid operationListId, Guid operationId);
        void DemoteOperation(Guid operationListId, Guid operationId);
        void MoveOperationUp(Guid operationListId, Guid operationId);
        void MoveOperationNext(Guid operationListId, Guid operationId);
        /// <summary>
        /// Takes two operation ids within the same list.
        /// </summary>
        void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId);
        void ToggleOperationListEnabled(Guid id, bool enabled);
        void NotifyGroupDelete(Guid groupId);

        IDictionary<Guid, string> GetOperationListsInGroup(Guid groupId);
        IDictionary<Guid, string> GetTriggerOperationListsInGroup(Guid groupId);

        OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId);
        void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation);
        void RemoveCheckOperation(Guid operationListId);

        /// <summary>
        /// Agents are removed either from one operation or by agent id across operations, and each
        /// call returns a bool.
        /// </summary>
        bool RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId);
        bool RemoveOperationAgents(Guid agentId);

        OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId);
    }
}
