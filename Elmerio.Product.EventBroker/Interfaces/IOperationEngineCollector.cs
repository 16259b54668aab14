using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The management operations of the operation engine.
    /// </summary>
    [ServiceContract]
    public interface IOperationEngineCollector
    {
        /// <summary>
        /// Gets the operation engine.
        /// </summary>
        IOperationEngine OperationEngine { get; }

        /// <summary>
        /// Gets every operation list.
        /// </summary>
        [OperationContract]
        IEnumerable<XElement> GetAllOperationLists();

        /// <summary>
        /// Gets the operation lists with the given ids.
        /// </summary>
        [OperationContract]
        IEnumerable<XElement> GetOperationLists(IEnumerable<Guid> operationListIds);

        /// <summary>
        /// Gets the operation lists with the given name.
        /// </summary>
        [OperationContract]
        IEnumerable<XElement> GetOperationListsWithName(string name);

        /// <summary>
        /// Gets the details of every operation plug-in.
        /// </summary>
        [OperationContract]
        IEnumerable<XElement> GetSupportedPlugInOperations();

        /// <summary>
        /// Adds the new timing.
        /// </summary>
        [OperationContract]
        void AddNewTiming(Guid operationListId, XElement timing);

        /// <summary>
        /// Sets the check operation.
        /// </summary>
        [OperationContract]
        void SetCheckOperation(Guid operationListId, XElement operation);

        /// <summary>
        /// Adds the operation.
        /// </summary>
        [OperationContract]
        void AddOperation(Guid operationListId, XElement operation);

        /// <summary>
        /// Adds the skeleton operation list.
        /// </summary>
        [OperationContract]
        void AddSkeletonOperationList(BasicOperationListInformation operationList);

        /// <summary>
        /// Adds the operation list.
        /// </summary>
        [OperationContract]
        void AddOperationList(XElement operationListXML);

        /// <summary>
        /// Adds the child operation.
        /// </summary>
        [OperationContract]
        void AddChildOperation(Guid operationListId, Guid parentOperationId, XElement operation);

        /// <summary>
        /// Adds the next operation.
        /// </summary>
        [OperationContract]
        void AddNextOperation(Guid operationListId, Guid parentOperationId, XElement operation);

        /// <summary>
        /// Copies the operation list.
        /// </summary>
        [OperationContract]
        void CopyOperationList(Guid sourceOperationListId, string newOperationListName);

        /// <summary>
        /// Deletes the operation.
        /// </summary>
        [OperationContract]
        void DeleteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// Deletes the operation list.
        /// </summary>
        [OperationContract]
        void DeleteOperationList(Guid id);

        /// <summary>
        /// Deletes the timing.
        /// </summary>
        [OperationContract]
        void DeleteTiming(Guid operationListId, Guid timingId);

        /// <summary>
        /// Demotes the operation.
        /// </summary>
        [OperationContract]
        void DemoteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// Removes the operation agents.
        /// </summary>
        [OperationContract]
        void RemoveOperationAgents(Guid agentId);

        /// <summary>
        /// Removes the agent from operation.
        /// </summary>
        [OperationContract]
        void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId);

        /// <summary>
        /// Gets the operation list current execution status.
        /// </summary>
        [OperationContract]
        OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId);

        /// <summary>
        /// Gets the operation list last execution status.
        /// </summary>
        [OperationContract]
        OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId);

        /// <summary>
        /// Automatically configure for FIM agent.
        /// </summary>
        [OperationContract]
        void AutoConfigureForFIMAgent(Guid agentId);

        /// <summary>
        /// Gets the operation list.
        /// </summary>
        [OperationContract]
        XElement GetOperationList(Guid id);

        /// <summary>
        /// Gets the operations.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetOperations();

        /// <summary>
        /// Gets the check operations.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetCheckOperations();

        /// <summary>
        /// Gets the group contents.
        /// </summary>
        [OperationContract]
        GroupContents GetGroupContents(Guid groupId);

        /// <summary>
        /// Inserts the child operation.
        /// </summary>
        [OperationContract]
        void InsertChildOperation(Guid operationListId, Guid parentOperationId, XElement operation);

        /// <summary>
        /// Inserts the next operation.
        /// </summary>
        [OperationContract]
        void InsertNextOperation(Guid operationListId, Guid parentOperationId, XElement operation);

        /// <summary>
        /// Moves the operation next.
        /// </summary>
        [OperationContract]
        void MoveOperationNext(Guid operationListId, Guid operationId);

        /// <summary>
        /// Moves the operation up.
        /// </summary>
        [OperationContract]
        void MoveOperationUp(Guid operationListId, Guid operationId);

        /// <summary>
        /// Promotes the operation.
        /// </summary>
        [OperationContract]
        void PromoteOperation(Guid operationListId, Guid operationId);

        /// <summary>
        /// Removes the check operation.
        /// </summary>
        [OperationContract]
        void RemoveCheckOperation(Guid operationListId);

        /// <summary>
        /// Removes the group from operation list.
        /// </summary>
        [OperationContract]
        void RemoveGroupFromOperationList(Guid operationListId, Guid groupId);

        /// <summary>
        /// Sets the group on operation list.
        /// </summary>
        [OperationContract]
        void SetGroupOnOperationList(Guid operationListId, Guid groupId);

        /// <summary>
        /// Sets the trigger group on operation list.
        /// </summary>
        [OperationContract]
        void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId);

        /// <summary>
        /// Starts the scheduler.
        /// </summary>
        [OperationContract]
        void StartScheduler();

        /// <summary>
        /// Stops the scheduler.
        /// </summary>
        [OperationContract]
        void StopScheduler();

        /// <summary>
        /// Swaps the operation value.
        /// </summary>
        [OperationContract]
        void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId);

        /// <summary>
        /// Toggles the operation list enabled.
        /// </summary>
        [OperationContract]
        void ToggleOperationListEnabled(Guid id, bool enabled);

        /// <summary>
        /// Updates the operation.
        /// </summary>
        [OperationContract]
        void UpdateOperation(Guid operationListId, Guid oldOperationId, XElement operation);

        /// <summary>
        /// Updates the existing timing.
        /// </summary>
        [OperationContract]
        void UpdateExistingTiming(Guid operationListId, XElement timing);

        /// <summary>
        /// Updates the operation list.
        /// </summary>
        [OperationContract]
        void UpdateOperationList(XElement operationListXML);

        /// <summary>
        /// Updates the skeleton operation list.
        /// </summary>
        [OperationContract]
        void UpdateSkeletonOperationList(BasicOperationListInformation operationList);

        /// <summary>
        /// Runs the operation list.
        /// </summary>
        [OperationContract]
        void RunOperationList(Guid id);
    }
}
