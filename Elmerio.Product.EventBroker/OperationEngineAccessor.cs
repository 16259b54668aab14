/*
 * Exposes the operation engine to callers through IOperationEngine, while the real work lives in a
 * plug-in picked from a plug-ins dictionary. The constructor hands that dictionary to the
 * ElmerioEngineAccessor base. The Key override supplies the OperationEnginePlugInKey, whose Name
 * is "Operations". The base's PlugIn property then yields the plug-in that every member here
 * calls, passing its arguments unchanged and returning the plug-in's result, so behavior,
 * validation and errors all come from the plug-in. State, ChangeId and Notify instead cast the
 * plug-in to separate interfaces, so they also need a plug-in that implements those.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Implements IOperationEngine by delegation, not with logic of its own. It declares no fields,
    /// so any state sits in the plug-in or the base accessor.
    /// </summary>
    public class OperationEngineAccessor : ElmerioEngineAccessor<OperationEnginePlugInKey, IOperationEngine>, IOperationEngine, IDisposable
    {
        /// <summary>
        /// The dictionary goes straight to the base; this constructor neither reads it nor checks
        /// that an operations plug-in is present.
        /// </summary>
        public OperationEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
            : base(plugInsDictionary)
        {
        }

        #region 2.2

        /// <summary>
        /// Tells the base which plug-in this accessor stands for. It returns
        /// OperationEnginePlugInKey.Instance, exposed by the key's generic base, instead of
        /// constructing a new key.
        /// </summary>
        protected override OperationEnginePlugInKey Key
        {
            get { return OperationEnginePlugInKey.Instance; }
        }

        /// <summary>
        /// Start and stop are forwarded with no guard here. Calling either twice, or in any order,
        /// is handled by the plug-in alone.
        /// </summary>
        public void StartScheduler()
        {
            PlugIn.StartScheduler();
        }

        public void StopScheduler()
        {
            PlugIn.StopScheduler();
        }

        /// <summary>
        /// The list lookups (all lists, by name, or by a set of ids) are overloads. Each returns
        /// the plug-in's result untouched, whether that is null or an empty sequence.
        /// </summary>
        public IEnumerable<IOperationListInformation> GetOperationLists()
        {
            return PlugIn.GetOperationLists();
        }

        public IEnumerable<IOperationListInformation> GetOperationLists(string name)
        {
            return PlugIn.GetOperationLists(name);
        }

        /// <summary>
        /// What comes back for an unknown id is decided by the plug-in; nothing here substitutes a
        /// default.
        /// </summary>
        public IOperationListInformation GetOperationList(Guid id)
        {
            return PlugIn.GetOperationList(id);
        }

        public IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> ids)
        {
            return PlugIn.GetOperationLists(ids);
        }

        public IEnumerable<IOperationFactory> GetOperationPlugIns()
        {
            return PlugIn.GetOperationPlugIns();
        }

        public IEnumerable<ICheckOperationFactory> GetCheckOperationPlugIns()
        {
            return PlugIn.GetCheckOperationPlugIns();
        }

        public void AddOperationList(IOperationListInformation operationListInformation)
        {
            PlugIn.AddOperationList(operationListInformation);
        }

        public void UpdateOperationList(IOperationListInformation operationListInformation)
        {
            PlugIn.UpdateOperationList(operationListInformation);
        }

        /// <summary>
        /// When the argument's compile-time type is BasicOperationListInformation, this overload is
        /// the exact match over the interface one. The forwarded call then resolves the same way
        /// against the plug-in's overloads.
        /// </summary>
        public void AddOperationList(BasicOperationListInformation operationListInformation)
        {
            PlugIn.AddOperationList(operationListInformation);
        }

        public void UpdateOperationList(BasicOperationListInformation operationListInformation)
        {
            PlugIn.UpdateOperationList(operationListInformation);
        }

        public void DeleteOperationList(Guid id)
        {
            PlugIn.DeleteOperationList(id);
        }

        /// <summary>
        /// Operation edits take the owning list id plus one or two operation ids. None is checked
        /// here, so Guid.Empty or mismatched ids reach the plug-in as given.
        /// </summary>
        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            PlugIn.InsertChildOperation(operationListId, parentOperationId, operation);
        }

        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            PlugIn.DeleteOperation(operationListId, operationId);
        }

        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            PlugIn.PromoteOperation(operationListId, operationId);
        }

        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            PlugIn.DemoteOperation(operationListId, operationId);
        }

        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            PlugIn.MoveOperationUp(operationListId, operationId);
        }

        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            PlugIn.MoveOperationNext(operationListId, operationId);
        }

        /// <summary>
        /// Both operation ids are passed in the order received, after the list id.
        /// </summary>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            PlugIn.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }

        public void RunOperationList(Guid id)
        {
            PlugIn.RunOperationList(id);
        }

        /// <summary>
        /// The boolean is passed through as given, so this single method serves both true and false
        /// requests.
        /// </summary>
        public void ToggleOperationListEnabled(Guid id, Boolean enabled)
        {
            PlugIn.ToggleOperationListEnabled(id, enabled);
        }

        public IDictionary<Guid, String> GetOperationListsInGroup(Guid groupId)
        {
            return PlugIn.GetOperationListsInGroup(groupId);
        }

        /// <summary>
        /// Current and last execution status share the return type
        /// OperationListLastExecutionStatus, but each is fetched through its own plug-in method.
        /// </summary>
        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            return PlugIn.GetOperationListCurrentExecutionStatus(operationListId);
        }

        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            return PlugIn.GetOperationListLastExecutionStatus(operationListId);
        }

        public void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation)
        {
            PlugIn.SetCheckOperation(operationListId, operation);
        }

        public void RemoveCheckOperation(Guid operationListId)
        {
            PlugIn.RemoveCheckOperation(operationListId);
        }

        public void RemoveOperationAgents(Guid agentId)
        {
            PlugIn.RemoveOperationAgents(agentId);
        }

        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            PlugIn.RemoveAgentFromOperation(operationListId, operationId, agentId);
        }

        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            PlugIn.AutoConfigureForFIMAgent(agentId);
        }

        /// <summary>
        /// Adding and updating both send the whole ITiming object, while deleting needs only the
        /// timing's id.
        /// </summary>
        public void AddNewTiming(Guid operationListId, ITiming timing)
        {
            PlugIn.AddNewTiming(operationListId, timing);
        }

        public void UpdateExistingTiming(Guid operationListId, ITiming timing)
        {
            PlugIn.UpdateExistingTiming(operationListId, timing);
        }

        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            PlugIn.DeleteTiming(operationListId, timingId);
        }

        public GroupContents GetGroupContents(Guid groupId)
        {
            return PlugIn.GetGroupContents(groupId);
        }

        /// <summary>
        /// Ordinary group and trigger group are set through separate plug-in calls with the same
        /// argument shape, list id then group id.
        /// </summary>
        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            PlugIn.SetGroupOnOperationList(operationListId, groupId);
        }

        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            PlugIn.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            PlugIn.RemoveGroupFromOperationList(operationListId, groupId);
        }

        /// <summary>
        /// Returns the plug-in's id-to-status dictionary as is, with nothing filtered or rebuilt
        /// here.
        /// </summary>
        public IDictionary<Guid, IOperationListStatus> GetOperationListStatuses()
        {
            return PlugIn.GetOperationListStatuses();
        }
        public void AddOperation(Guid operationListId, IOperationConfigurationInformation operation)
        {
            PlugIn.AddOperation(operationListId, operation);
        }

        /// <summary>
        /// Both the list id and the old operation id go along with the new configuration, so the
        /// plug-in can locate what it replaces.
        /// </summary>
        public void UpdateOperation(Guid operationListId, Guid oldOperationId, IOperationConfigurationInformation operation)
        {
            PlugIn.UpdateOperation(operationListId, oldOperationId, operation);
        }
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            PlugIn.AddNextOperation(operationListId, parentOperationId, operation);
        }

        public void AddChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            PlugIn.AddChildOperation(operationListId, parentOperationId, operation);
        }

        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            PlugIn.InsertNextOperation(operationListId, parentOperationId, operation);
        }

        /// <summary>
        /// Returns the state of the engine.
        /// </summary>
        public EngineState State
        {
            // The plug-in is cast on every read. If it does not implement IEngineState, this
            // throws InvalidCastException instead of returning a state.
            get { return ((IEngineState)PlugIn).State; }
        }

        /// <summary>
        /// Returns the current change id of the engine.
        /// </summary>
        public Guid ChangeId
        {
            // Works the same way as State, but casts to IEngineStatus. The Notify method below
            // likewise requires the plug-in to implement INotificationSink of
            // IGroupRemovedMessage, or the cast throws.
            get { return ((IEngineStatus)PlugIn).ChangeId; }
        }

        /// <summary>
        /// Sends the given message.
        /// </summary>
        /// <param name="message">The message to send.</param>
        public void Notify(IGroupRemovedMessage message)
        {
            ((INotificationSink<IGroupRemovedMessage>)PlugIn).Notify(message);
        }

        #endregion 2.2
    }
}
