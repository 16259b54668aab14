/*
 * Keeps an in-memory registry of operation lists keyed by id. Alongside it sit a status per
 * operation, a state and change id per list, the set of running lists, a queue of lists waiting to
 * run, and records of the current and the last run. Most public methods wrap their work in a
 * delegate passed to m_Mutex.WaitOnMutex; the plain lookup getters do not. A run goes through a
 * fixed order of calls: RequestOperationListForExecution or RequestQueuedOperationListForExecution
 * locks the list, NotifyOperationListExecutionStart opens a pending record, the status, stopped
 * and faulted notifications fill it, and NotifyOperationListExecutionComplete unlocks the list and
 * turns the pending record into the last-run record. Most edits replace the list's change id,
 * which GetOperationListStatuses hands out so readers can tell that something changed.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using ZenmeDor;
    using ZenmeDor.Extension;

    /// <summary>
    /// All state lives in the in-memory collections below. The only outward effects are the error
    /// entries RetrieveOperationList writes for unknown ids and the clear alert sent when a list is
    /// removed.
    /// </summary>
    public class OperationListRepository : IOperationListRepository
    {
        /// <summary>
        /// Used only to broadcast OperationListClearAlert when a list is removed.
        /// </summary>
        private readonly INotificationMessageService m_MessageService;

        /// <summary>
        /// Source of group data: GroupsInEffect asks it for the boundary groups, and
        /// GetGroupContents asks it for a single group.
        /// </summary>
        private readonly IGroupEngine m_GroupEngine;

        /// <summary>
        /// Matches operation ids when the tree methods look up a node by OperationId.
        /// </summary>
        private readonly IComparer<Guid> m_GuidComparer;

        /// <summary>
        /// Last completed run per list, replaced by NotifyOperationListExecutionComplete from the
        /// pending record.
        /// </summary>
        private readonly IThreadsafeDictionary<Guid, OperationListLastExecutionStatus> m_LiveOperationListExecutionStatusDictionary;

        /// <summary>
        /// Ids of lists currently running. A list in here is not handed out by either request
        /// method until execution completion or removal takes it out.
        /// </summary>
        private readonly IThreadsafeList<Guid> m_LockedOperationLists;

        /// <summary>
        /// Receives the error entry RetrieveOperationList writes for an unknown list id.
        /// </summary>
        private readonly ILogWriter m_LogWriter;

        /// <summary>
        /// Shared by every WaitOnMutex call in the class.
        /// </summary>
        private readonly Mutex m_Mutex;

        /// <summary>
        /// Number of steps started in the run now in progress, counted from 1 by
        /// SetOperationStartStatus and cleared at run start and completion.
        /// </summary>
        private readonly IDictionary<Guid, int> m_OperationListCurrentStepDictionary;

        /// <summary>
        /// The registered lists by id; the other per-list collections are looked up with these
        /// keys.
        /// </summary>
        private readonly IThreadsafeDictionary<Guid, IOperationListInformation> m_OperationListDictionary;

        /// <summary>
        /// Turns a pending service record into the client-facing OperationListLastExecutionStatus.
        /// </summary>
        private readonly IValueAdapter<OperationListLastExecutionStatus, IOperationListLastExecutionServiceStatus>
            m_OperationListLastExecutionServiceStatusAdapter;

        /// <summary>
        /// State and change id per list, written by OperationListStateChange, OperationListChange
        /// and BlankOperationListStatus.
        /// </summary>
        private readonly IThreadsafeDictionary<Guid, IOperationListServiceStatus> m_OperationListStatusDictionary;

        /// <summary>
        /// Expected number of steps for the run in progress; see SetOperationStartStatus for how it
        /// grows.
        /// </summary>
        private readonly IDictionary<Guid, int> m_OperationListTotalStepsDictionary;

        /// <summary>
        /// Status per operation, keyed by operation id alone rather than by list, for the
        /// operations of all lists together.
        /// </summary>
        private readonly IThreadsafeDictionary<Guid, IOperationStatus> m_OperationStatusDictionary;

        /// <summary>
        /// Record of the run in progress. It is opened at start, filled by the status, stopped and
        /// faulted notifications, and moved to m_LiveOperationListExecutionStatusDictionary at
        /// completion.
        /// </summary>
        private readonly IThreadsafeDictionary<Guid, IOperationListLastExecutionServiceStatus>
            m_PendingOperationListExecutionStatusDictionary;

        /// <summary>
        /// Ids waiting to run. They are pushed when a QueueMissed list is busy or blocked by a
        /// group, and pulled by RequestQueuedOperationListForExecution.
        /// </summary>
        private readonly IThreadsafeAlterableObjectQueue<Guid> m_QueuedOperationList;

        private readonly TimingToTimingStatusAdapter m_TimingToTimingStatusAdapter;

        /// <summary>
        /// Only messageService and logWriter are checked for null. Every collection starts empty,
        /// so edits and requests find nothing until a list has been added.
        /// </summary>
        public OperationListRepository(INotificationMessageService messageService, IGroupEngine groupEngine, ILogWriter logWriter)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (logWriter == null)
            {
                throw new ArgumentNullException("logWriter");
            }

            m_MessageService = messageService;
            m_GroupEngine = groupEngine;
            m_LogWriter = logWriter;
            m_OperationListDictionary = new ThreadsafeDictionary<Guid, IOperationListInformation>();
            m_LockedOperationLists = new ThreadsafeList<Guid>();
            m_QueuedOperationList = new ThreadsafeAlterableObjectQueue<Guid>();
            m_OperationStatusDictionary = new ThreadsafeDictionary<Guid, IOperationStatus>();
            m_OperationListStatusDictionary = new ThreadsafeDictionary<Guid, IOperationListServiceStatus>();
            m_PendingOperationListExecutionStatusDictionary = new ThreadsafeDictionary<Guid, IOperationListLastExecutionServiceStatus>();
            m_LiveOperationListExecutionStatusDictionary = new ThreadsafeDictionary<Guid, OperationListLastExecutionStatus>();
            m_GuidComparer = new GuidComparer();
            // Built with a one-second TimeSpan; CreateOperationListStatuses uses it to turn each
            // list's timings into timing statuses.
            m_TimingToTimingStatusAdapter = new TimingToTimingStatusAdapter(new TimeSpan(0, 0, 1));
            m_OperationListLastExecutionServiceStatusAdapter = new OperationListLastExecutionServiceStatusAdapter();
            // The two step dictionaries are plain Dictionary instances; every access to them in
            // this class happens inside a WaitOnMutex delegate.
            m_OperationListCurrentStepDictionary = new Dictionary<Guid, int>();
            m_OperationListTotalStepsDictionary = new Dictionary<Guid, int>();
            m_Mutex = new Mutex();
        }

        #region Public Methods and Operators

        /// <summary>
        /// InternalAddOperationList throws ElmerioEngineException when the id is already registered
        /// or another list already uses the name.
        /// </summary>
        public void AddOperationList(IOperationListInformation operationListInformation)
        {
            if (operationListInformation == null)
            {
                throw new ArgumentNullException("operationListInformation");
            }

            m_Mutex.WaitOnMutex(() => InternalAddOperationList(operationListInformation));
        }

        /// <summary>
        /// Replaces a registered list as a whole. An unknown id is ignored without a log entry, and
        /// a name already used by another list throws.
        /// </summary>
        public void UpdateOperationList(IOperationListInformation operationListInformation)
        {
            if (operationListInformation == null)
            {
                throw new ArgumentNullException("operationListInformation");
            }

            m_Mutex.WaitOnMutex(() => InternalUpdateOperationList(operationListInformation));
        }

        /// <summary>
        /// Adds a list built from the basic fields, but only when the id is new. A known id is left
        /// as it is with no error, unlike the full overload, which throws; the name check in
        /// InternalAddOperationList still applies.
        /// </summary>
        public void AddOperationList(BasicOperationListInformation operationListInformation)
        {
            if (operationListInformation == null)
            {
                throw new ArgumentNullException("operationListInformation");
            }

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation existingOperationListInformation;

                        if (!m_OperationListDictionary.TryGetValue(operationListInformation.Id, out existingOperationListInformation))
                        {
                            existingOperationListInformation = GetOperationListFromBasicOperationList(operationListInformation);

                            InternalAddOperationList(existingOperationListInformation);
                        }
                    });
        }

        /// <summary>
        /// Only the name, comment, QueueMissed and RunOnStartup come from the caller.
        /// MergeOperationLists keeps everything else from the registered list, and an unknown id is
        /// ignored.
        /// </summary>
        public void UpdateOperationList(BasicOperationListInformation operationListInformation)
        {
            if (operationListInformation == null)
            {
                throw new ArgumentNullException("operationListInformation");
            }

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation existingOperationListInformation;

                        if (m_OperationListDictionary.TryGetValue(operationListInformation.Id, out existingOperationListInformation))
                        {
                            IOperationListInformation mergeOperationListInformation =
                                MergeOperationLists(existingOperationListInformation, operationListInformation);

                            InternalUpdateOperationList(mergeOperationListInformation);
                        }
                    });
        }

        public void RemoveOperationList(Guid operationListId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;
                        if (RetrieveOperationList(operationListId, out operationListInformation))
                        {
                            // The id and the operation ids are taken from the list object before
                            // its dictionary entry goes away, so the statuses of its operations,
                            // including the check operation, can still be found and removed.
                            var id = operationListInformation.Id;
                            var operationIds = GetOperationIds(operationListInformation);

                            m_OperationListDictionary.Remove(operationListId);

                            operationIds.Visit(id1 => m_OperationStatusDictionary.Remove(id1));

                            // The clear alert goes out only when a list was actually found and
                            // removed.
                            m_MessageService.NotifyRegisteredSinksOfMessage(new OperationListClearAlert(id));
                        }

                        // These two removals run even when the id was unknown, so a stale state
                        // entry or lock left for that id is cleared as well.
                        m_OperationListStatusDictionary.Remove(operationListId);

                        m_LockedOperationLists.Remove(operationListId);
                    });
        }

        /// <summary>
        /// Hands out the first queued list that can start now, locked just as a direct request
        /// would lock it, or NoQueuedOperationList.Instance when none can.
        /// </summary>
        public IOperationListInformation RequestQueuedOperationListForExecution()
        {
            IOperationListInformation operationListInformation = null;

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        // The count is read once, and the loop pulls at most that many items, so
                        // lists pushed back inside it cannot keep the loop going.
                        int queuedCount = m_QueuedOperationList.Count;

                        if (queuedCount <= 0)
                        {
                            operationListInformation = NoQueuedOperationList.Instance;
                            return;
                        }

                        // Example: queue A, B, C, with A running and B free. A is pulled, fails
                        // the checks and is pushed back; B is pulled, locked and returned; C is
                        // not pulled in this call.
                        for (int i = 0; i < queuedCount; i++)
                        {
                            Guid operationListId = m_QueuedOperationList.PullItem();

                            // An id whose list has been removed is pulled here and not pushed
                            // back, so it drops out of the queue.
                            if (m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                            {
                                // A list is handed out only if it is enabled, not locked, and none
                                // of its groups is in effect.
                                if (operationListInformation != null && operationListInformation.Enabled
                                    && !m_LockedOperationLists.Contains(operationListInformation.Id)
                                    && !ConflictsWithGroup(operationListInformation.Groups))
                                {
                                    // Locked as RequestOperationListForExecution does, so it is not started twice.
                                    m_LockedOperationLists.Add(operationListInformation.Id);
                                    return;
                                }

                                // A list that is disabled, already running or blocked by a group
                                // goes back into the queue for a later call.
                                CheckPushQueuedOperation(operationListInformation.Id);
                            }
                        }

                        // No queued list can run now.
                        operationListInformation = NoQueuedOperationList.Instance;
                    });

            return operationListInformation;
        }

        /// <summary>
        /// Returns the list itself only when it may start now, and locks it first. Otherwise it
        /// returns a marker: OperationListNotExists for an unknown id, OperationListDisabled,
        /// OperationListRunning or OperationListQueued when the list is already locked, and
        /// OperationListConflictsWithGroup when a group blocks it.
        /// </summary>
        public IOperationListInformation RequestOperationListForExecution(Guid operationListId)
        {
            IOperationListInformation operationListInformation = null;

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        if (!m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                        {
                            operationListInformation = OperationListNotExists.Instance;
                            return;
                        }

                        // Enabled is checked before the lock, so a disabled list reports
                        // OperationListDisabled even while it is running.
                        if (operationListInformation.Enabled)
                        {
                            if (m_LockedOperationLists.Contains(operationListId))
                            {
                                // QueueMissed decides whether a request that cannot start now is
                                // remembered: the id is queued, and the caller gets
                                // OperationListQueued instead of OperationListRunning.
                                if (operationListInformation.QueueMissed)
                                {
                                    CheckPushQueuedOperation(operationListId);

                                    operationListInformation = new OperationListQueued(operationListInformation);
                                    return;
                                }

                                operationListInformation = new OperationListRunning(operationListInformation);
                                return;
                            }

                            if (ConflictsWithGroup(operationListInformation.Groups))
                            {
                                if (operationListInformation.QueueMissed)
                                {
                                    CheckPushQueuedOperation(operationListId);
                                }

                                // The conflict marker is returned whether or not QueueMissed put
                                // the list in the queue.
                                operationListInformation = new OperationListConflictsWithGroup(operationListInformation);
                                return;
                            }

                            // On success the list stays locked until
                            // NotifyOperationListExecutionComplete or RemoveOperationList, any
                            // queued copy of its id is dropped, and the unwrapped list is
                            // returned.
                            m_LockedOperationLists.Add(operationListId);
                            m_QueuedOperationList.Remove(operationListId);
                            return;
                        }

                        operationListInformation = new OperationListDisabled(operationListInformation);
                    });

            return operationListInformation;
        }

        public IEnumerable<Guid> GetOperationListIds()
        {
            // Copies the keys into an array without taking the mutex, so the caller gets a
            // snapshot.
            Guid[] operationKeys = m_OperationListDictionary.Keys.ToArray();

            return operationKeys;
        }

        public IEnumerable<Guid> GetStartupOperationListIds()
        {
            // Only lists whose RunOnStartup is set, copied into an array without taking the mutex.
            Guid[] operationKeys = m_OperationListDictionary.Values.Where(operationList => operationList.RunOnStartup)
                .Select(operationList => operationList.Id)
                .ToArray();

            return operationKeys;
        }

        public IEnumerable<IOperationListInformation> GetAllOperationLists()
        {
            // Hands out the dictionary's Values without taking the mutex and without copying them
            // into an array.
            return m_OperationListDictionary.Values;
        }

        public IEnumerable<IOperationListInformation> GetOperationLists(string name)
        {
            // Where is deferred, so the names are compared when the caller enumerates, not when
            // this method returns. == is an ordinal, case-sensitive string comparison.
            return m_OperationListDictionary.Values.Where(operation => operation.Name == name);
        }

        public IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            // Deferred like the name overload; Contains runs over operationListIds once for each
            // registered list.
            return m_OperationListDictionary.Values.Where(operation => operationListIds.Contains(operation.Id));
        }

        public IOperationListInformation GetOperationList(Guid id)
        {
            IOperationListInformation operationList;

            // A missing id is written to the log as an error by RetrieveOperationList. The lookup
            // is done without the mutex.
            RetrieveOperationList(id, out operationList);

            return operationList;
        }

        public void AddOperation(Guid operationListId, IOperationConfigurationInformation operation)
        {
            // After the tree changes, InternalTreeAction resets the added operation's status to a
            // blank OperationStatus and renews the list's change id.
            InternalTreeAction(operationListId, new[] { operation.OperationId }, tree => tree.Add(operation));
        }

        public void UpdateOperation(Guid operationListId, Guid oldOperationId, IOperationConfigurationInformation operation)
        {
            // The tree finds the node to replace by comparing OperationId with oldOperationId
            // through m_GuidComparer. Only the new operation's id has its status blanked.
            InternalTreeAction(
                operationListId,
                new[] { operation.OperationId },
                treeAction => treeAction.Replace(oldOperationId, operation, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// The node is placed relative to parentOperationId by the tree's AddNext, matched by
        /// OperationId through m_GuidComparer. Only the new operation's status is blanked.
        /// </summary>
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            InternalTreeAction(
                operationListId,
                new[] { operation.OperationId },
                treeAction => treeAction.AddNext(parentOperationId, operation, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// Same pattern as AddNextOperation, but using the tree's AddChild.
        /// </summary>
        public void AddChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            InternalTreeAction(
                operationListId,
                new[] { operation.OperationId },
                treeAction => treeAction.AddChild(parentOperationId, operation, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// Same pattern, but using the tree's InsertNext relative to parentOperationId.
        /// </summary>
        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            InternalTreeAction(
                operationListId,
                new[] { operation.OperationId },
                treeAction => treeAction.InsertNext(parentOperationId, operation, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// Same pattern, but using the tree's InsertChild relative to parentOperationId.
        /// </summary>
        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
        {
            InternalTreeAction(
                operationListId,
                new[] { operation.OperationId },
                treeAction => treeAction.InsertChild(parentOperationId, operation, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// Unlike the InternalTreeAction methods, a missing list is skipped without a log entry,
        /// and the removed operation's status is deleted rather than blanked.
        /// </summary>
        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        if (m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                        {
                            operationListInformation.Operations.Remove(operationId, treeAction => treeAction.OperationId, m_GuidComparer);

                            if (m_OperationStatusDictionary.ContainsKey(operationId))
                            {
                                m_OperationStatusDictionary.Remove(operationId);
                            }

                            OperationListChange(operationListId);
                        }
                    });
        }

        public void SaveTiming(Guid operationListId, ITiming timing)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        if (m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                        {
                            // The indexer adds the timing, or replaces the one with the same Key.
                            // A missing list is skipped without logging.
                            operationListInformation.Schedule.Timings[timing.Key] = timing;

                            OperationListChange(operationListId);
                        }
                    });
        }

        public void NotifyOperationStatusChanged(Guid operationListId, Guid operationId, IOperationStatus operationStatus)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        // Any operation status marks the list Running, even when no
                        // NotifyOperationListExecutionStart came first.
                        OperationListStateChange(operationListId, OperationListState.Running);

                        m_OperationStatusDictionary[operationId] = operationStatus;

                        // Finished operations are recorded in the pending run record; every other
                        // state counts as the start of a step.
                        if (operationStatus.State == OperationState.Finished)
                        {
                            ExecutionStatusAction(
                                operationListId,
                                status =>
                                status.AddOperationFinished(operationId));
                        }
                        else
                        {
                            SetOperationStartStatus(operationListId, operationId);
                        }

                        // OperationListStateChange already issued a change id above, so the one
                        // kept is made here. It reads the state entry OperationListStateChange
                        // just wrote.
                        OperationListChange(operationListId);
                    });
        }

        public IDictionary<Guid, IOperationListStatus> GetOperationListStatuses()
        {
            IDictionary<Guid, IOperationListStatus> operationListStatuses = new Dictionary<Guid, IOperationListStatus>();

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        // Built inside the mutex into a new dictionary, so the caller's result is
                        // not tied to the live collections.
                        operationListStatuses = CreateOperationListStatuses();
                    });

            return operationListStatuses;
        }

        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            OperationListLastExecutionStatus lastExecutionStatus;

            // Read without the mutex. This is the record of the most recent completed run, set by
            // NotifyOperationListExecutionComplete.
            m_LiveOperationListExecutionStatusDictionary.TryGetValue(operationListId, out lastExecutionStatus);

            return lastExecutionStatus;
        }

        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            IOperationListLastExecutionServiceStatus currentExecutionServiceStatus;

            // Returns null when no run record is pending, for example after completion has moved
            // it to the last-run dictionary. Otherwise the pending record is converted through the
            // adapter.
            if (m_PendingOperationListExecutionStatusDictionary.TryGetValue(operationListId, out currentExecutionServiceStatus))
            {
                return m_OperationListLastExecutionServiceStatusAdapter.Transform(currentExecutionServiceStatus);
            }

            return null;
        }

        public void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        // The list is only looked up, so a missing id is skipped without logging.
                        // The new check operation's status is blanked.
                        if (m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                        {
                            operationListInformation.CheckOperation = operation;
                            BlankOperationStatus(operation.OperationId);
                            OperationListChange(operationListId);
                        }
                    });
        }

        public void RemoveCheckOperation(Guid operationListId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        if (m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                        {
                            // Nothing changes, and no change id is issued, when the list has no
                            // check operation.
                            if (operationListInformation.HasCheckOperation)
                            {
                                Guid idOfOperationBeingRemoved = operationListInformation.CheckOperation.OperationId;

                                operationListInformation.CheckOperation = null;

                                // The removed check operation's status goes with it, so status
                                // reports no longer include it.
                                m_OperationStatusDictionary.Remove(idOfOperationBeingRemoved);

                                OperationListChange(operationListId);
                            }
                        }
                    });
        }

        /// <summary>
        /// Goes through RemoveAgentFromOperationList, which strips the agent from every operation
        /// in the list and from its check operation. Returns false when the list is unknown or no
        /// tree operation held the agent.
        /// </summary>
        public bool RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            bool removed = false;
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        if (m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
                        {
                            removed = RemoveAgentFromOperationList(operationListInformation, agentId);
                        }
                    });

            return removed;
        }

        public bool RemoveOperationAgents(Guid agentId)
        {
            bool removed = false;

            // |= does not short-circuit, so every list is visited and cleaned even after one has
            // already reported a removal.
            m_Mutex.WaitOnMutex(() => m_OperationListDictionary.Values.Visit(operationList => removed |= RemoveAgentFromOperationList(operationList, agentId)));

            return removed;
        }

        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            InternalTreeAction(
                operationListId,
                new[] { operationId },
                tree => tree.Promote(operationId, treeAction => treeAction.OperationId, m_GuidComparer));
        }

        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            InternalTreeAction(
                operationListId,
                new[] { operationId },
                tree => tree.Demote(operationId, treeAction => treeAction.OperationId, m_GuidComparer));
        }

        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            InternalTreeAction(operationListId, new[] { operationId }, treeAction => treeAction.MoveNext());
        }

        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            InternalTreeAction(
                operationListId,
                new[] { operationId },
                tree => tree.MoveUp(operationId, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// Both ids are passed as affected, so both operations' statuses are blanked after the
        /// swap.
        /// </summary>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            InternalTreeAction(
                operationListId,
                new[] { firstOperationId, secondOperationId },
                treeAction => treeAction.SwapValue(firstOperationId, secondOperationId, keyAction => keyAction.OperationId, m_GuidComparer));
        }

        /// <summary>
        /// The change id is renewed even when Enabled already had that value. A disabled list is
        /// answered with OperationListDisabled by RequestOperationListForExecution and is pushed
        /// back onto the queue by RequestQueuedOperationListForExecution.
        /// </summary>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        if (RetrieveOperationList(id, out operationListInformation))
                        {
                            operationListInformation.Enabled = enabled;

                            OperationListChange(id);
                        }
                    });
        }

        /// <summary>
        /// Strips the group from every list's Groups and TriggerGroups; the group engine itself is
        /// not touched here.
        /// </summary>
        public void NotifyGroupDelete(Guid groupId)
        {
            m_Mutex.WaitOnMutex(
                () => m_OperationListDictionary.Values.Visit(
                    operationList =>
                        {
                            bool changed = operationList.Groups.Remove(groupId);
                            // The right-hand Remove always runs, so a group held in both
                            // collections leaves both, and one change id covers both removals.
                            changed |= operationList.TriggerGroups.Remove(groupId);

                            if (changed)
                            {
                                OperationListChange(operationList.Id);
                            }
                        }));
        }

        public IDictionary<Guid, string> GetOperationListsInGroup(Guid groupId)
        {
            // Builds an id-to-name map of the lists whose Groups contain the group.
            return InternalGetOperationListsInGroup(list => list.Groups.Contains(groupId));
        }

        public IDictionary<Guid, string> GetTriggerOperationListsInGroup(Guid groupId)
        {
            // Same, but matching TriggerGroups, which holds the lists that listen for the group.
            return InternalGetOperationListsInGroup(list => list.TriggerGroups.Contains(groupId));
        }

        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        // The timing is removed only when its key exists, so an unknown timing id
                        // leaves the change id alone. A missing list is logged.
                        if (RetrieveOperationList(operationListId, out operationListInformation)
                            && operationListInformation.Schedule.Timings.ContainsKey(timingId))
                        {
                            operationListInformation.Schedule.Timings.Remove(timingId);

                            OperationListChange(operationListId);
                        }
                    });
        }

        /// <summary>
        /// Returns null when the group engine has no group for the id.
        /// </summary>
        public GroupContents GetGroupContents(Guid groupId)
        {
            GroupContents groupContents = null;

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IGroup group = m_GroupEngine.GetGroup(groupId);

                        if (group != null)
                        {
                            // These helpers take m_Mutex again through WaitOnMutex while this
                            // delegate is still running on the same thread.
                            IDictionary<Guid, string> operationListIds = GetOperationListsInGroup(groupId);

                            IDictionary<Guid, string> triggerOperationListIds = GetTriggerOperationListsInGroup(groupId);

                            groupContents = new GroupContents(group, operationListIds, triggerOperationListIds);
                        }
                    });

            return groupContents;
        }

        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            // Adds the group as a plain group and also clears any trigger membership for it; see
            // InternalSetGroupOnOperationList.
            InternalSetGroupOnOperationList(operationListId, groupId, false);
        }

        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            // Adds the group to both Groups and TriggerGroups, so every trigger group is also a
            // plain group of the list.
            InternalSetGroupOnOperationList(operationListId, groupId, true);
        }

        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        // Removes the group from both collections; the change id is renewed only
                        // if one of them held it.
                        if (RetrieveOperationList(operationListId, out operationListInformation))
                        {
                            bool changed = operationListInformation.Groups.Remove(groupId);
                            changed |= operationListInformation.TriggerGroups.Remove(groupId);

                            if (changed)
                            {
                                OperationListChange(operationListId);
                            }
                        }
                    });
        }

        /// <summary>
        /// Opens a new run. It marks the list Running, starts a fresh pending record stamped with
        /// the current UTC time, and resets the step counters. It does not lock the list; the
        /// request methods do that.
        /// </summary>
        public void NotifyOperationListExecutionStart(Guid operationListId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        OperationListStateChange(operationListId, OperationListState.Running);

                        // Remove comes before Add so the new record never meets a key left over
                        // from an earlier run.
                        m_PendingOperationListExecutionStatusDictionary.Remove(operationListId);

                        OperationListLastExecutionServiceStatus pendingExecutionStatus = new OperationListLastExecutionServiceStatus()
                                                                                             {
                                                                                                 BeginTime =
                                                                                                     DateTime.UtcNow
                                                                                             };

                        m_PendingOperationListExecutionStatusDictionary.Add(operationListId, pendingExecutionStatus);

                        // Clearing the step counters makes the next non-finished status start
                        // again at step 1 and recount the total.
                        m_OperationListCurrentStepDictionary.Remove(operationListId);

                        m_OperationListTotalStepsDictionary.Remove(operationListId);
                    });
        }

        public void NotifyOperationListExecutionComplete(Guid operationListId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        // Unlocking and dequeuing come first, so the next request for this list
                        // can start it.
                        m_LockedOperationLists.Remove(operationListId);

                        m_QueuedOperationList.Remove(operationListId);

                        OperationListStateChange(operationListId, OperationListState.Stopped);

                        // The previous last-run record is dropped up front; if no pending record
                        // exists, the list is left with no last-run record at all.
                        m_LiveOperationListExecutionStatusDictionary.Remove(operationListId);

                        IOperationListLastExecutionServiceStatus pendingStatus;

                        if (m_PendingOperationListExecutionStatusDictionary.TryGetValue(operationListId, out pendingStatus))
                        {
                            // EndTime is stamped here, to pair with the BeginTime set by
                            // NotifyOperationListExecutionStart when that call was made.
                            pendingStatus.EndTime = DateTime.UtcNow;

                            OperationListLastExecutionStatus activeExecutionStatus = m_OperationListLastExecutionServiceStatusAdapter.Transform(pendingStatus);

                            m_LiveOperationListExecutionStatusDictionary.Add(operationListId, activeExecutionStatus);

                            m_PendingOperationListExecutionStatusDictionary.Remove(operationListId);
                        }

                        // With the step counters gone, CreateOperationListStatuses reports null
                        // current and total steps for this list.
                        m_OperationListCurrentStepDictionary.Remove(operationListId);

                        m_OperationListTotalStepsDictionary.Remove(operationListId);
                    });
        }

        public void NotifyOperationListStopped(Guid operationListId, Guid operationId)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        // Creates a pending record when none exists, and such a record lacks the
                        // BeginTime that NotifyOperationListExecutionStart sets.
                        ExecutionStatusAction(operationListId, status => status.StoppedOperation = operationId);
                    });
        }

        public void NotifyOperationListOperationFaulted(Guid operationListId, Guid operationId, int retryCount, Exception exception)
        {
            // The message is built before waiting on the mutex, from the exception's Message only;
            // a null exception throws here, before any state changes.
            string message = string.Format(OperationResources.OperationListRepositoryOperationFaultedExceptionTemplate, exception.Message);

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        ExecutionStatusAction(operationListId, status => status.AddOperationStatus(operationId, retryCount, message));
                    });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Collects the ids reached on the success path, depth first. The next sibling is followed
        /// unless the success action is Stop, and the child is followed only when the success
        /// action is RunChild. The current node's id is added last, so the result is in reverse
        /// order. Only membership and count are used by the caller.
        /// </summary>
        private static IEnumerable<Guid> GetNormalFlowOperations(ITree<IOperationConfigurationInformation> operations)
        {
            IList<Guid> normalFlowOperations = new List<Guid>();

            // Example: A with next B and child C. If A's success action is neither Stop nor
            // RunChild, the result is [B, A], count 2; with RunChild it is [B, C, A], count 3;
            // with Stop it is [A] alone.
            if (operations.HasNext && operations.Value.SuccessAction != OperationAction.Stop)
            {
                // Recursion goes one level deeper per next link, so the stack depth grows with the
                // length of the chain.
                IEnumerable<Guid> nextOperationIds = GetNormalFlowOperations(operations.Next);
                normalFlowOperations.AddRange(nextOperationIds);
            }

            if (operations.HasChild && operations.Value.SuccessAction == OperationAction.RunChild)
            {
                IEnumerable<Guid> childOperationIds = GetNormalFlowOperations(operations.Child);
                normalFlowOperations.AddRange(childOperationIds);
            }

            if (operations.HasValue)
            {
                normalFlowOperations.Add(operations.Value.OperationId);
            }

            return normalFlowOperations;
        }

        /// <summary>
        /// Advances the step counter for a started operation and settles the expected total. Called
        /// only from NotifyOperationStatusChanged for non-finished states, and it expects the list
        /// to be registered.
        /// </summary>
        private void SetOperationStartStatus(Guid operationListId, Guid operationId)
        {
            IOperationListInformation operationList = m_OperationListDictionary[operationListId];
            IEnumerable<Guid> normalFlowOperations = GetNormalFlowOperations(operationList.Operations);

            int currentStep;

            // Example: A then B on the success path plus a check operation. The first start gives
            // step 1 and total 2 + 1 = 3. The start of A gives step 2 and total 3, since A is on
            // the path. The start of an operation X off the path gives step 3 and total 4.
            if (!m_OperationListCurrentStepDictionary.TryGetValue(operationListId, out currentStep))
            {
                currentStep = 1;
            }
            else
            {
                currentStep++;
            }

            int totalSteps;

            // The first step of a run computes the total from the success path, plus one for the
            // check operation, without looking at which operation started.
            if (!m_OperationListTotalStepsDictionary.TryGetValue(operationListId, out totalSteps))
            {
                totalSteps = normalFlowOperations.Count();

                if (operationList.HasCheckOperation)
                {
                    totalSteps++;
                }
            }
            else if (!normalFlowOperations.Contains(operationId))
            {
                // On later steps, any operation outside the success path widens the total by one,
                // including the check operation when it starts after the first step.
                totalSteps++;
            }

            m_OperationListCurrentStepDictionary[operationListId] = currentStep;
            m_OperationListTotalStepsDictionary[operationListId] = totalSteps;
        }

        /// <summary>
        /// Always makes the group a plain group of the list. asTrigger then decides whether the
        /// group is added to TriggerGroups or removed from it.
        /// </summary>
        private void InternalSetGroupOnOperationList(Guid operationListId, Guid groupId, bool asTrigger)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationListInformation;

                        if (RetrieveOperationList(operationListId, out operationListInformation))
                        {
                            bool changed = false;

                            if (!operationListInformation.Groups.Contains(groupId))
                            {
                                operationListInformation.Groups.Add(groupId);
                                changed = true;
                            }
                            // With asTrigger true and the group already a trigger, both branches
                            // are skipped. With asTrigger false the group is removed from
                            // TriggerGroups, so plain membership replaces trigger membership.
                            if (!operationListInformation.TriggerGroups.Contains(groupId) && asTrigger != false)
                            {
                                operationListInformation.TriggerGroups.Add(groupId);
                                changed = true;
                            }
                            else if (asTrigger == false)
                            {
                                changed |= operationListInformation.TriggerGroups.Remove(groupId);
                            }

                            if (changed)
                            {
                                OperationListChange(operationListId);
                            }
                        }
                    });
        }

        private bool OperationListNameExists(string name, Guid id)
        {
            // Excludes the list's own id so that an update may keep its name. == treats two null
            // names as equal, so they also clash.
            return m_OperationListDictionary.Any(operationlist => operationlist.Value.Name == name && operationlist.Key != id);
        }

        private bool OperationListNameExists(IOperationListInformation operationListInformation)
        {
            return OperationListNameExists(operationListInformation.Name, operationListInformation.Id);
        }

        /// <summary>
        /// Registers a new list and gives it blank statuses. Callers wrap it in the mutex.
        /// </summary>
        private void InternalAddOperationList(IOperationListInformation operationListInformation)
        {
            Guid id = operationListInformation.Id;

            // The id check comes before the name check, so a duplicate id reports the id conflict
            // even when the name also clashes.
            if (!m_OperationListDictionary.ContainsKey(id))
            {
                if (OperationListNameExists(operationListInformation))
                {
                    throw new ElmerioEngineException(
                        string.Format(GroupSharedResources.OperationListNameExistsMessageTemplate, operationListInformation.Name));
                }

                // Every operation, including the check operation, starts with a blank status, and
                // the list starts Stopped with a new change id.
                IEnumerable<Guid> operationIds = GetOperationIds(operationListInformation);

                m_OperationListDictionary.Add(id, operationListInformation);

                BlankOperationStatus(operationIds);

                BlankOperationListStatus(id);
            }
            else
            {
                throw new ElmerioEngineException(OperationResources.OperationListIdConflictErrorMessage);
            }
        }

        private void InternalUpdateOperationList(IOperationListInformation operationListInformation)
        {
            Guid id = operationListInformation.Id;

            // An id that is not registered is ignored without an error or a log entry.
            if (m_OperationListDictionary.ContainsKey(id))
            {
                if (OperationListNameExists(operationListInformation))
                {
                    throw new ElmerioEngineException(
                        string.Format(GroupSharedResources.OperationListNameExistsMessageTemplate, operationListInformation.Name));
                }

                IEnumerable<Guid> operationIdsAfterUpdate = GetOperationIds(operationListInformation);

                // The old ids come from the registered object, which is still in the dictionary at
                // this point.
                IEnumerable<Guid> operationIdsBeforeUpdate = GetOperationIds(m_OperationListDictionary[id]);

                // Statuses of operations present before and not after are removed; statuses of
                // operations kept across the update stay as they are.
                IEnumerable<Guid> operationIdsThatWereDeleted = operationIdsBeforeUpdate.Except(operationIdsAfterUpdate);

                operationIdsThatWereDeleted.Visit(sid => m_OperationStatusDictionary.Remove(sid));

                // Remove followed by Add replaces the entry under the same id.
                m_OperationListDictionary.Remove(id);

                m_OperationListDictionary.Add(id, operationListInformation);

                // Except reads all the status keys into a set before yielding anything, so
                // blanking statuses while this sequence is walked does not disturb that read.
                IEnumerable<Guid> newOperationIds = operationIdsAfterUpdate.Except(m_OperationStatusDictionary.Keys);

                BlankOperationStatus(newOperationIds);

                // The list's state returns to Stopped with a new change id on every update,
                // including while it is locked as running.
                BlankOperationListStatus(id);
            }
        }

        /// <summary>
        /// Builds a full list object from the basic fields only: id, name, comment, RunOnStartup
        /// and QueueMissed.
        /// </summary>
        private static IOperationListInformation GetOperationListFromBasicOperationList(BasicOperationListInformation operationListInformation)
        {
            return new OperationListInformation(
                operationListInformation.Id,
                operationListInformation.Name,
                operationListInformation.Comment,
                operationListInformation.RunOnStartup,
                operationListInformation.QueueMissed);
        }

        /// <summary>
        /// Name, comment, QueueMissed and RunOnStartup come from the new basic data. Id, schedule,
        /// Enabled, groups, trigger groups, XmlConfiguration, check operation and the operation
        /// tree come from the registered list.
        /// </summary>
        private static IOperationListInformation MergeOperationLists(
            IOperationListInformation oldOperationList,
            BasicOperationListInformation newOperationList)
        {
            return new OperationListInformation(
                oldOperationList.Id,
                newOperationList.Name,
                newOperationList.Comment,
                oldOperationList.Schedule,
                newOperationList.QueueMissed,
                newOperationList.RunOnStartup,
                oldOperationList.Enabled,
                oldOperationList.Groups,
                oldOperationList.TriggerGroups,
                oldOperationList.XmlConfiguration)
                                   {
                                       CheckOperation = oldOperationList.CheckOperation, 
                                       Operations = oldOperationList.Operations
                                   };
        }

        /// <summary>
        /// Produces an id-to-name map of the lists that listAction accepts; the ids are dictionary
        /// keys, so ToDictionary meets no duplicate.
        /// </summary>
        private IDictionary<Guid, string> InternalGetOperationListsInGroup(Func<IOperationListInformation, bool> listAction)
        {
            IEnumerable<KeyValuePair<Guid, string>> operationPairs = Enumerable.Empty<KeyValuePair<Guid, string>>();

            m_Mutex.WaitOnMutex(
                () =>
                    {
                        operationPairs =
                            m_OperationListDictionary.Values.Where(listAction).Select(list => new KeyValuePair<Guid, string>(list.Id, list.Name));
                    });

            Dictionary<Guid, string> operationListIds =
                operationPairs.ToDictionary(item => item.Key, item => item.Value);

            return operationListIds;
        }

        /// <summary>
        /// Walks every operation in the tree, strips the agent from its Agents map and collects the
        /// operations that lost an entry. Renews the change id when any did.
        /// </summary>
        private bool RemoveAgentFromOperationList(IOperationListInformation operationList, Guid agentId)
        {
            IList<Guid> operationsNowMissingAgents = new List<Guid>();

            operationList.Operations.Walk(
                operation =>
                    {
                        if (RemoveAgentFromAgentsDictionary(operation.Agents, agentId))
                        {
                            operationsNowMissingAgents.Add(operation.OperationId);
                        }
                    });

            if (operationList.HasCheckOperation)
            {
                // The check operation is cleaned too, but its result is not counted. A list whose
                // only use of the agent was its check operation returns false and keeps its change
                // id.
                RemoveAgentFromAgentsDictionary(operationList.CheckOperation.Agents, agentId);
            }

            bool changed = operationsNowMissingAgents.Any();

            if (changed)
            {
                OperationListChange(operationList.Id);
            }

            return changed;
        }

        /// <summary>
        /// Removes every key mapped to agentId, since several keys may name the same agent. Returns
        /// true if at least one was removed.
        /// </summary>
        private static bool RemoveAgentFromAgentsDictionary(IDictionary<string, Guid> agents, Guid agentId)
        {
            bool removed = false;

            // The keys are copied into an array first, so the dictionary is not changed while it
            // is being enumerated.
            IEnumerable<string> nodeKeys = agents.Where(agent => agent.Value.Equals(agentId)).Select(agent => agent.Key).ToArray();

            nodeKeys.Visit(agentKey =>
            {
                if (agents.Remove(agentKey))
                {
                    removed = true;
                }
            });

            return removed;
        }

        /// <summary>
        /// Creates an empty pending record when none exists, applies the action, then stores the
        /// record back, which is what registers a newly created one.
        /// </summary>
        private void ExecutionStatusAction(Guid operationListId, Action<IOperationListLastExecutionServiceStatus> statusAction)
        {
            IOperationListLastExecutionServiceStatus executionStatus;

            if (!m_PendingOperationListExecutionStatusDictionary.TryGetValue(operationListId, out executionStatus))
            {
                executionStatus = new OperationListLastExecutionServiceStatus();
            }

            statusAction(executionStatus);

            m_PendingOperationListExecutionStatusDictionary[operationListId] = executionStatus;
        }

        /// <summary>
        /// Logs an Error entry naming the id and returns false when the list is missing; callers
        /// skip their work on false.
        /// </summary>
        private bool RetrieveOperationList(Guid operationListId, out IOperationListInformation operationListInformation)
        {
            if (!m_OperationListDictionary.TryGetValue(operationListId, out operationListInformation))
            {
                m_LogWriter.WriteLogEntry(new OperationListLogEntry(SeverityType.Error, string.Format(OperationResources.OperationListNotExistTemplate, operationListId)));

                return false;
            }

            return true;
        }

        /// <summary>
        /// A group is in effect when a running list triggers on it, or when it is a boundary group
        /// that no list triggers on. Example: boundary groups G1 and G2; list X triggers on G1 and
        /// is idle; list Y triggers on G3 and is running. The groups listened for are G1 and G3,
        /// the running ones G3, the unlistened boundary group G2, so the result is G3 and G2. G1 is
        /// held back while only idle lists listen for it.
        /// </summary>
        private IEnumerable<Guid> GroupsInEffect()
        {
            Guid[] activeGroupKeys = m_GroupEngine.GetBoundaryGroups(true)
                .Select(group => group.Key)
                .ToArray();

            // Running means locked, so a list counts from a successful request until completion or
            // removal.
            IEnumerable<IOperationListInformation> operationInformationLists = GetRunningOperationLists();

            Guid[] allGroupsBeingListenedFor = m_OperationListDictionary.Values.SelectMany(list => list.TriggerGroups).Distinct().ToArray();

            Guid[] groupsBeingListenedForByRunningLists =
                operationInformationLists.SelectMany(list => list.TriggerGroups).ToArray();

            // The intersection leaves the trigger groups of running lists, each once.
            Guid[] listenedGroupsThatAreActive =
                allGroupsBeingListenedFor.Intersect(groupsBeingListenedForByRunningLists).ToArray();

            // Boundary groups no list triggers on are taken as in effect.
            Guid[] groupsNotBeingListenedFor = activeGroupKeys.Except(allGroupsBeingListenedFor).ToArray();
            Guid[] groupsWithNoOperationLists = groupsNotBeingListenedFor.Intersect(activeGroupKeys).ToArray();

            return listenedGroupsThatAreActive.Union(groupsWithNoOperationLists).ToArray();
        }

        /// <summary>
        /// Lists whose id is in m_LockedOperationLists, copied into an array.
        /// </summary>
        private IEnumerable<IOperationListInformation> GetRunningOperationLists()
        {
            return m_OperationListDictionary.Where(list => m_LockedOperationLists.Contains(list.Key)).Select(list => list.Value).ToArray();
        }

        /// <summary>
        /// Every push in the class goes through this check, so an id sits in the queue at most
        /// once.
        /// </summary>
        private void CheckPushQueuedOperation(Guid operationListId)
        {
            if (!m_QueuedOperationList.Contains(operationListId))
            {
                m_QueuedOperationList.Push(operationListId);
            }
        }

        /// <summary>
        /// A list with no groups never conflicts; otherwise it conflicts when any of its groups is
        /// in GroupsInEffect.
        /// </summary>
        private bool ConflictsWithGroup(IEnumerable<Guid> groups)
        {
            return GroupsInEffect().Intersect(groups).Any();
        }

        /// <summary>
        /// Shared path for tree edits. It logs a missing list and otherwise changes the tree,
        /// blanks the affected statuses and renews the change id, in that order.
        /// </summary>
        private void InternalTreeAction(
            Guid operationListId,
            IEnumerable<Guid> affectedOperationIds,
            Action<ITree<IOperationConfigurationInformation>> operationAction)
        {
            m_Mutex.WaitOnMutex(
                () =>
                    {
                        IOperationListInformation operationList;

                        if (RetrieveOperationList(operationListId, out operationList))
                        {
                            operationAction(operationList.Operations);

                            BlankOperationStatus(affectedOperationIds);

                            OperationListChange(operationListId);
                        }
                    });
        }

        private void OperationListStateChange(Guid operationListId, OperationListState operationListState)
        {
            // Each state change also issues a new change id, and it creates the entry when the id
            // has none, even for an unregistered list.
            m_OperationListStatusDictionary[operationListId] = new OperationListServiceStatus(operationListState, Guid.NewGuid());
        }

        /// <summary>
        /// Builds one client status per registered list. Each carries the statuses of its
        /// operations, its timing statuses, its state, change id and Enabled flag, and the step
        /// counters when a run is in progress.
        /// </summary>
        private IDictionary<Guid, IOperationListStatus> CreateOperationListStatuses()
        {
            Dictionary<Guid, IEnumerable<Guid>> operationIdDictionary =
                m_OperationListDictionary.ToDictionary(item => item.Key, item => GetOperationIds(item.Value));

            // State entries with no registered list, such as those made by a notification for an
            // unknown id, are pruned here as a side effect of reading.
            Guid[] keys = m_OperationListStatusDictionary.Keys.ToArray();
            IEnumerable<Guid> noMatchingOperationKeys = keys.Except(m_OperationListDictionary.Keys);

            noMatchingOperationKeys.Visit(id => m_OperationListStatusDictionary.Remove(id));

            return m_OperationListDictionary.ToDictionary(item => item.Key,
                                                          item =>
                                                              {
                                                                  IEnumerable<Guid> matchingOperationIds =
                                                                      operationIdDictionary[item.Key];

                                                                  // Only statuses whose operation id belongs to this
                                                                  // list, including its check operation, go into its
                                                                  // client status.
                                                                  Dictionary<Guid, IOperationStatus> matchingStatus =
                                                                      m_OperationStatusDictionary
                                                                      .Where(
                                                                          value =>
                                                                          matchingOperationIds.Contains(value.Key))
                                                                      .ToDictionary(status => status.Key,
                                                                                    status => status.Value);

                                                                  IDictionary<Guid, ITimingStatus> timingStatuses =
                                                                      m_TimingToTimingStatusAdapter.Transform(
                                                                          item.Value.Schedule.Timings);

                                                                  // Every registered list has a state entry, since
                                                                  // adding or updating one writes it through
                                                                  // BlankOperationListStatus.
                                                                  IOperationListServiceStatus status =
                                                                      m_OperationListStatusDictionary[item.Key];

                                                                  // The step values stay null unless a run is in
                                                                  // progress and has reported a non-finished status.
                                                                  int? currentStep = null;
                                                                  int currentStepValue;

                                                                  if (m_OperationListCurrentStepDictionary.TryGetValue(item.Key, out currentStepValue))
                                                                  {
                                                                      currentStep = currentStepValue;                                                                      
                                                                  }
                                                                  int? totalSteps = null;
                                                                  int totalStepsValue;

                                                                  if (m_OperationListTotalStepsDictionary.TryGetValue(item.Key, out totalStepsValue))
                                                                  {
                                                                      totalSteps = totalStepsValue;
                                                                  }

                                                                  return (IOperationListStatus)new OperationListClientStatus(status.State, status.ChangeId, item.Value.Enabled, matchingStatus, timingStatuses, currentStep, totalSteps);
                                                              });
        }

        /// <summary>
        /// Keeps the current state and issues a new change id, so a reader comparing ChangeId
        /// values sees the list as edited. It reads the existing state entry, which every
        /// registered list has.
        /// </summary>
        private void OperationListChange(Guid operationListId)
        {
            IOperationListServiceStatus operationListServiceStatus = m_OperationListStatusDictionary[operationListId];

            OperationListState operationListState = operationListServiceStatus.State;

            m_OperationListStatusDictionary[operationListId] = new OperationListServiceStatus(
                operationListState,
                Guid.NewGuid());
        }

        private void BlankOperationListStatus(Guid id)
        {
            // Stopped with a fresh change id; used when a list is added and on every full update.
            m_OperationListStatusDictionary[id] = new OperationListServiceStatus(OperationListState.Stopped, Guid.NewGuid());
        }

        private void BlankOperationStatus(Guid id)
        {
            // Overwrites any previous status for the operation id with a new default
            // OperationStatus.
            m_OperationStatusDictionary[id] = new OperationStatus();
        }

        private void BlankOperationStatus(IEnumerable<Guid> ids)
        {
            // Each id is passed to the single-id overload above.
            ids.Visit(BlankOperationStatus);
        }

        private static IEnumerable<Guid> GetOperationIds(IOperationListInformation operationListInformation)
        {
            // The tree's ids come first, and the check operation's id is appended when there is
            // one. The Select over Flatten() is deferred, so OperationId values are read when the
            // result is enumerated.
            IEnumerable<Guid> operationIds =
                operationListInformation.Operations.Flatten().Select(item => item.OperationId);

            if (operationListInformation.HasCheckOperation)
            {
                operationIds = operationIds.Concat(new[] { operationListInformation.CheckOperation.OperationId });
            }

            return operationIds;
        }
        #endregion
    }
}
