/*
 * Receives two kinds of execution-request messages from the notification service, asks the
 * operation-list repository for a status result and dispatches on that result's exact runtime
 * type. The listed status types either write a log entry, usually only for manual requests, or do
 * nothing. Any other result type starts a new StandardOperationListExecutor on its own thread.
 * Lookup and dispatch run as one delegate passed to _Mutex.WaitOnMutex, while the executor runs
 * outside it. Executor events are relayed back to the repository, and completion also publishes a
 * clear or failed alert and disposes the executor; subscriptions made in the constructor are
 * removed in Dispose.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using ZenmeDor;

#endregion

namespace Elmerio.Product.EventBroker
{
    public class OperationListExecutorSink : IOperationListExecutorSink
    {
        private readonly IAgentRepository _AgentRepository;
        private readonly ILogWriter _LogWriter;
        private readonly INotificationMessageService _MessageService;
        /// <summary>
        /// One Mutex per sink, shared by every NotifyAction call on this instance, so lookup and
        /// dispatch for both message kinds go through the same wait.
        /// </summary>
        private readonly Mutex _Mutex = new Mutex();

        private readonly IOperationListRepository _OperationListRepository;
        /// <summary>
        /// Keyed by the concrete type of the repository result; a type missing from this map,
        /// including a subclass of a listed type, is treated as runnable.
        /// </summary>
        private readonly IDictionary<Type, Action<Guid, Boolean, IOperationListInformation>> _OperationListTypeHandler;
        private readonly OperationPlugInGenerator _OperationPlugInGenerator;
        private readonly IStoredValueCollection _StoredValueCollection;
        private readonly CheckOperationPlugInGenerator _CheckOperationPlugInGenerator;

        public OperationListExecutorSink(IOperationListRepository operationListRepository,
                                         OperationPlugInGenerator operationPlugInGenerator,
                                         CheckOperationPlugInGenerator checkOperationPlugInGenerator,
                                         INotificationMessageService messageService,
                                         ILogWriter logWriter,
                                         IAgentRepository agentRepository,
                                         IStoredValueCollection storedValueCollection)
        {
            if (operationListRepository == null)
            {
                throw new ArgumentNullException("operationListRepository");
            }

            if (operationPlugInGenerator == null)
            {
                throw new ArgumentNullException("operationPlugInGenerator");
            }

            if (checkOperationPlugInGenerator == null)
            {
                throw new ArgumentNullException("checkOperationPlugInGenerator");
            }

            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (logWriter == null)
            {
                throw new ArgumentNullException("logWriter");
            }

            if (agentRepository == null)
            {
                throw new ArgumentNullException("agentRepository");
            }

            _OperationListRepository = operationListRepository;
            // Unlike the other arguments, storedValueCollection is stored without a null check and
            // handed unchanged to each executor created.
            _StoredValueCollection = storedValueCollection;
            _OperationPlugInGenerator = operationPlugInGenerator;
            _CheckOperationPlugInGenerator = checkOperationPlugInGenerator;
            _MessageService = messageService;
            _LogWriter = logWriter;
            _AgentRepository = agentRepository;

            // Six result types map to handlers that never start execution; every other result type
            // reaches DefaultOperationListHandler.
            _OperationListTypeHandler = new Dictionary<Type, Action<Guid, Boolean, IOperationListInformation>>
                                            {
                                                {typeof(OperationListNotExists), OperationListNotExistsHandler},
                                                {typeof(OperationListQueued), OperationListQueuedHandler},
                                                {typeof(OperationListRunning), OperationListRunningHandler},
                                                {typeof(OperationListDisabled), OperationListDisabledHandler},
                                                {typeof(NoQueuedOperationList), NoQueuedOperationListHandler},
                                                {typeof(OperationListConflictsWithGroup), OperationListConflictsWithGroupHandler},  
                                            };

            // Subscribing here means the sink can receive messages as soon as construction
            // finishes; Dispose removes both subscriptions.
            _MessageService.Subscribe<IRequestOperationListExecutionNotificationMessage>(this);

            _MessageService.Subscribe<IRequestNextQueuedOperationListExecutionNotificationMessage>(this);
        }

        #region IOperationListExecutorSink Members

        public void Notify(IRequestOperationListExecutionNotificationMessage message)
        {
            // The repository method is passed as the lookup delegate and is called with the id
            // from the message, inside the mutex.
            NotifyAction(message.OperationListId, message.ManualRequest, _OperationListRepository.RequestOperationListForExecution);
        }

        public void Notify(IRequestNextQueuedOperationListExecutionNotificationMessage message)
        {
            // This message names no list, so Guid.Empty and a non-manual flag are passed; the
            // lambda ignores the id. As a result, only OperationListNotExistsHandler would log,
            // and it would report Guid.Empty as the id.
            NotifyAction(Guid.Empty, false, id => _OperationListRepository.RequestQueuedOperationListForExecution() );
        }

        public void Dispose()
        {
            _MessageService.Unsubscribe<IRequestOperationListExecutionNotificationMessage>(this);
            _MessageService.Unsubscribe<IRequestNextQueuedOperationListExecutionNotificationMessage>(this);
        }

        #endregion

        /// <summary>
        /// Runs the lookup and the handler together in one delegate under the mutex, so the status
        /// read and the decision based on it happen in the same pass.
        /// </summary>
        private void NotifyAction(Guid operationListId, Boolean manualRequest, Func<Guid, IOperationListInformation> operationListInformationAction)
        {
            _Mutex.WaitOnMutex(
                    () =>
                        {
                            var operationListInformation = operationListInformationAction(operationListId);

                            Action<Guid, Boolean, IOperationListInformation> handlerAction;

                            // GetType gives the exact runtime type, so matching is by exact type
                            // and not by inheritance.
                            if (_OperationListTypeHandler.TryGetValue(operationListInformation.GetType(), out handlerAction))
                            {
                                handlerAction(operationListId, manualRequest, operationListInformation);
                                return;
                            }

                            // Reached only when the result type has no entry in the map, which is
                            // the case that starts execution.
                            DefaultOperationListHandler(operationListId, manualRequest, operationListInformation);
                        });
        }

        private void OperationListDisabledHandler(Guid requestedOperationId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
            // Only manual requests are logged; a scheduled request for a disabled list is dropped
            // without a log entry.
            if (manualRequest)
            {
                _LogWriter.WriteLogEntry(new OperationListLogEntry(SeverityType.Warning,
                                                                   String.Format(OperationResources.OperationListIsDisabledTemplate,
                                                                                 operationListInformation.Name,
                                                                                 requestedOperationId)));
            }
        }

        private void OperationListRunningHandler(Guid requestedOperationId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
            // A list that is already running is ignored, and the event is logged only when a user
            // asked for it.
            if (manualRequest)
            {
                _LogWriter.WriteLogEntry(new OperationListLogEntry(SeverityType.Information,
                                                                   String.Format(
                                                                       OperationResources.OperationListIsRunningTemplate,
                                                                       operationListInformation.Name,
                                                                       requestedOperationId)));
            }
        }

        private void OperationListQueuedHandler(Guid requestedOperationId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
            // An already queued list is not started again; the information entry appears only for
            // manual requests.
            if (manualRequest)
            {
                _LogWriter.WriteLogEntry(new OperationListLogEntry(SeverityType.Information,
                                                                   String.Format(OperationResources.OperationListIsQueuedTemplate,
                                                                                 operationListInformation.Name,
                                                                                 requestedOperationId)));
            }
        }

        private void DefaultOperationListHandler(Guid requestedOperationId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
            // A new executor is built for each run from the result information and the shared
            // services.
            IOperationListExecutor operationListExecutor = new StandardOperationListExecutor(_MessageService,
                                                                                             operationListInformation,
                                                                                             _OperationPlugInGenerator,
                                                                                             _CheckOperationPlugInGenerator,
                                                                                             _LogWriter,
                                                                                             _AgentRepository,
                                                                                             _StoredValueCollection);

            // All five handlers are attached before the thread starts, so no event raised by
            // Execute is missed.
            operationListExecutor.OnFinished += OperationListExecutorFinished;
            operationListExecutor.OnChanged += OperationListExecutorChanged;
            operationListExecutor.OnStart += OperationListExecutorStart;
            operationListExecutor.OnFaulted += OperationListExecutorFaulted;
            operationListExecutor.OnStopped += OperationListExecutorStopped;

            // The thread is created with Thread's default foreground setting and is not joined, so
            // NotifyAction returns while execution continues.
            new Thread(operationListExecutor.Execute).Start();
        }

        private void OperationListNotExistsHandler(Guid requestedOperationId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
            // Logged as an error whatever the value of manualRequest.
            _LogWriter.WriteLogEntry(new OperationListLogEntry(SeverityType.Error,
                                                               String.Format(OperationResources.OperationListNotExistTemplate,
                                                                             requestedOperationId)));
        }

        /// <summary>
        /// Having no queued list is a normal outcome and needs no action or log entry.
        /// </summary>
        private static void NoQueuedOperationListHandler(Guid requestedOperationListId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
        }

        private void OperationListConflictsWithGroupHandler(Guid requestedOperationListId, Boolean manualRequest, IOperationListInformation operationListInformation)
        {
            // Conflicts with the group are logged as information, and only for manual requests.
            if (manualRequest)
            {
                _LogWriter.WriteLogEntry(new OperationListLogEntry(SeverityType.Information,
                                                                   String.Format(OperationResources.OperationListConflictsWithGroup,
                                                                                 operationListInformation.Name,
                                                                                 requestedOperationListId)));
            }
        }
        private void OperationListExecutorStart(object sender, IOperationListStartedEventArgs eventargs)
        {
            // Records in the repository that execution of this list has begun.
            _OperationListRepository.NotifyOperationListExecutionStart(eventargs.OperationListId);
        }

        private void OperationListExecutorChanged(object sender, IOperationListChangedEventArgs eventArgs)
        {
            // Passes each per-operation status change through to the repository by list and
            // operation id.
            _OperationListRepository.NotifyOperationStatusChanged(eventArgs.OperationListId, eventArgs.OperationId,
                                                                  eventArgs.OperationStatus);
        }

        private void OperationListExecutorFinished(object sender, IOperationListFinishedEventArgs eventArgs)
        {
            // Completion is recorded first and the alert published next; the executor that raised
            // the event is disposed last, after both steps.
            _OperationListRepository.NotifyOperationListExecutionComplete(eventArgs.OperationListId);

            // A successful run publishes a clear alert carrying the list id, and a failed run
            // publishes a failed alert that also carries the list name.
            if (eventArgs.Succeeded)
            {
                _MessageService.NotifyRegisteredSinksOfMessage(new OperationListClearAlert(eventArgs.OperationListId));
            }
            else
            {
                _MessageService.NotifyRegisteredSinksOfMessage(new OperationListFailedAlert(eventArgs.OperationListId,
                                                                                             eventArgs.OperationListName));
            }
            
            ((IOperationListExecutor) sender).Dispose();
        }

        private void OperationListExecutorStopped(object sender, IOperationListStoppedEventArgs eventArgs)
        {
            // Records which operation the list stopped at.
            _OperationListRepository.NotifyOperationListStopped(eventArgs.OperationListId, eventArgs.OperationId);
        }

        private void OperationListExecutorFaulted(object sender, IOperationListFaultedEventArgs eventArgs)
        {
            // The log entry includes the operation id, list id, retry count and the full exception
            // text. The same data is then passed to the repository.
            _LogWriter.WriteLogEntry(
                new OperationListLogEntry(SeverityType.Error,
                                          String.Format(
                                              OperationResources.OperationListExecutorFailedMessageTemplate,
                                              eventArgs.OperationId,
                                              eventArgs.OperationListId,
                                              eventArgs.RetryCount,
                                              eventArgs.Exception.ToString())));
            
            _OperationListRepository.NotifyOperationListOperationFaulted(eventArgs.OperationListId, eventArgs.OperationId, eventArgs.RetryCount, eventArgs.Exception);
        }
    }
}
