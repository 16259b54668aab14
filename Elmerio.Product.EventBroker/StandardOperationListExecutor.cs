using System;
using System.Collections.Generic;
using System.Threading;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  ///   Prototype of OperationList executor
  /// </summary>
  public class StandardOperationListExecutor : IOperationListExecutor, IDisposable
  {
    /// <summary>
    ///   Exception Message Seperator
    /// </summary>
    private static readonly string ExceptionMessageSeperator = new string('-', 50);

    private readonly IValueAdapter<ICheckOperationFactoryInformation, ICheckOperationConfigurationInformation> _CheckOperationInformationAdapter;

    private readonly CheckOperationPlugInGenerator _CheckOperationPlugInGenerator;

    private readonly IList<OperationListChangedEventHandler> _InternalChangedList = new List<OperationListChangedEventHandler>();
    private readonly IList<OperationListFaultedEventHandler> _InternalFaultedList = new List<OperationListFaultedEventHandler>();
    private readonly IList<OperationListFinishedEventHandler> _InternalFinishedList = new List<OperationListFinishedEventHandler>();
    private readonly IList<OperationListStartEventHandler> _InternalStartedList = new List<OperationListStartEventHandler>();
    private readonly IList<OperationListStoppedEventHandler> _InternalStoppedList = new List<OperationListStoppedEventHandler>();

    private readonly INotificationMessageService _MessageService;

    private readonly IDictionary<Guid, IOperationFactoryInformation> _OperationCollection = new Dictionary<Guid, IOperationFactoryInformation>();

    private readonly IValueAdapter<IOperationFactoryInformation, IOperationConfigurationInformation> _OperationInformationAdapter;

    private readonly IOperationListInformation _OperationListInformation;

    private readonly OperationPlugInGenerator _OperationPlugInGenerator;

    private ICheckOperationFactoryInformation _CheckOperation;

    private readonly bool _HasCheckOperation;

    /// <summary>
    /// Starts true and is only ever set to false, when a step or check stops the list; it is never
    /// reset, so a second Execute keeps an earlier failure.
    /// </summary>
    private bool _Succeeded = true;

    /// <summary>
    ///   Initializes a new instance of the <see cref="StandardOperationListExecutor" /> class.
    /// </summary>
    /// <param name="messageService">Notification message service.</param>
    /// <param name="operationListInformation">Operation List Information.</param>
    /// <param name="operationPlugInGenerator">Operation PlugIn Generator.</param>
    /// <param name="checkOperationPlugInGenerator">Check Operation PlugIn Generator.</param>
    /// <param name="logWriter">Log Writer.</param>
    /// <param name="agentRepository">Agent Repository.</param>
    /// <param name="storedValueCollection">Stored Value Collection.</param>
    public StandardOperationListExecutor(INotificationMessageService messageService, IOperationListInformation operationListInformation, OperationPlugInGenerator operationPlugInGenerator, CheckOperationPlugInGenerator checkOperationPlugInGenerator, ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection)
    {
      if (messageService == null) throw new ArgumentNullException("messageService");
      if (operationListInformation == null) throw new ArgumentNullException("operationListInformation");
      if (operationPlugInGenerator == null) throw new ArgumentNullException("operationPlugInGenerator");
      if (checkOperationPlugInGenerator == null) throw new ArgumentNullException("checkOperationPlugInGenerator");
      if (logWriter == null) throw new ArgumentNullException("logWriter");
      if (agentRepository == null) throw new ArgumentNullException("agentRepository");

      _MessageService = messageService;
      _OperationListInformation = operationListInformation;
      _OperationPlugInGenerator = operationPlugInGenerator;
      _CheckOperationPlugInGenerator = checkOperationPlugInGenerator;

      _OperationInformationAdapter = new OperationConfigurationToFactoryInformationAdapter(logWriter, agentRepository, storedValueCollection);

      _HasCheckOperation = _OperationListInformation.HasCheckOperation;
      if (_HasCheckOperation)
      {
        _CheckOperationInformationAdapter = new CheckOperationConfigurationToFactoryInformationAdapter(logWriter, agentRepository, storedValueCollection);
        // The check operation is prepared only when the list says it has one; otherwise
        // _CheckOperation stays null and is never read.
        PopulateCheckOperation(_OperationListInformation.CheckOperation);
      }

      // Flattened so every operation in the tree, at any depth, has a factory entry before Execute
      // runs.
      PopulateOperationDictionary(_OperationListInformation.Operations.Flatten());
    }

    #region IOperationListExecutor Members

    /// <summary>
    ///   Execute an Operation List.
    /// </summary>
    public void Execute()
    {
      // Finished is raised even if a Start handler or a step throws; its success flag is then
      // whatever was set before the throw.
      try
      {
        Start(new OperationListStartedEventArgs(_OperationListInformation.Id, _OperationListInformation.Name));
        RunExecute();
      }
      finally
      {
        Finished(new OperationListFinishedEventArgs(_OperationListInformation.Id, _OperationListInformation.Name, _Succeeded));
      }
    }

    /// <summary>
    ///   Dispose.
    /// </summary>
    public void Dispose()
    {
      // Handlers are kept in lists so Dispose can detach every subscriber that came through the
      // public events.
      foreach (var startEventHandler in _InternalStartedList) InternalStart -= startEventHandler;
      // ReSharper disable once InconsistentNaming
      foreach (var internalFinishedEventHandler in _InternalFinishedList) InternalFinished -= internalFinishedEventHandler;
      foreach (var internalChangedEventHandler in _InternalChangedList) InternalChanged -= internalChangedEventHandler;
      foreach (var faultedEventHandler in _InternalFaultedList) InternalFaulted -= faultedEventHandler;
      foreach (var internalStoppedEventHandler in _InternalStoppedList) InternalStopped -= internalStoppedEventHandler;

      _InternalStartedList.Clear();
      _InternalFinishedList.Clear();
      _InternalChangedList.Clear();
      _InternalFaultedList.Clear();
      _InternalStoppedList.Clear();
      // After Dispose the operation table is empty, so running again would fail when looking up
      // operations.
      _OperationCollection.Clear();
    }

    /// <summary>
    /// Operation List Started Event, triggered when an Operation List is started.
    /// </summary>
    public event OperationListStartEventHandler OnStart
    {
      add
      {
        InternalStart += value;
        _InternalStartedList.Add(value);
      }

      remove
      {
        InternalStart -= value;
        _InternalStartedList.Remove(value);
      }
    }

    /// <summary>
    /// Operation Finished Event, triggered when an Operation List has finished executing.
    /// </summary>
    public event OperationListFinishedEventHandler OnFinished
    {
      add
      {
        InternalFinished += value;
        _InternalFinishedList.Add(value);
      }

      remove
      {
        InternalFinished -= value;
        _InternalFinishedList.Remove(value);
      }
    }

    /// <summary>
    ///   Operation List Changed Event, triggered whenever the state of an Operation has changed.
    /// </summary>
    public event OperationListChangedEventHandler OnChanged
    {
      add
      {
        InternalChanged += value;
        _InternalChangedList.Add(value);
      }

      remove
      {
        InternalChanged -= value;
        _InternalChangedList.Remove(value);
      }
    }

    /// <summary>
    ///   Operation List Faulted Event, triggered when an Operation fails to execute and when any retry attempt has also failed.
    /// </summary>
    public event OperationListFaultedEventHandler OnFaulted
    {
      add
      {
        InternalFaulted += value;
        _InternalFaultedList.Add(value);
      }

      remove
      {
        InternalFaulted -= value;
        _InternalFaultedList.Remove(value);
      }
    }

    /// <summary>
    ///   Operation List Stopped Event, triggered when an Operation is configured to stop on failure, and when any retry attempt has also failed.
    /// </summary>
    public event OperationListStoppedEventHandler OnStopped
    {
      add
      {
        InternalStopped += value;
        _InternalStoppedList.Add(value);
      }

      remove
      {
        InternalStopped -= value;
        _InternalStoppedList.Remove(value);
      }
    }

    #endregion

    /// <summary>
    /// Operation List Started Event, triggered when an Operation List is started.
    /// </summary>
    private event OperationListStartEventHandler InternalStart;

    /// <summary>
    /// Operation Finished Event, triggered when an Operation List has finished executing.
    /// </summary>
    private event OperationListFinishedEventHandler InternalFinished;

    /// <summary>
    ///   Operation List Changed Event, triggered whenever the state of an Operation has changed.
    /// </summary>
    private event OperationListChangedEventHandler InternalChanged;

    /// <summary>
    ///   Operation List Faulted Event, triggered when an Operation fails to execute and when any retry attempt has also failed.
    /// </summary>
    private event OperationListFaultedEventHandler InternalFaulted;

    /// <summary>
    ///   Operation List Stopped Event, triggered when an Operation is configured to stop on failure, and when any retry attempt has also failed.
    /// </summary>
    private event OperationListStoppedEventHandler InternalStopped;

    /// <summary>
    ///   Run the Execution of an Operation List.
    /// </summary>
    private void RunExecute()
    {
      // The list runs only when there is no check, or the check returned true; a check that threw
      // on every attempt returns false and skips every operation.
      if (!_HasCheckOperation || RunCheck(_CheckOperation))
      {
        var operationEnumerator = _OperationListInformation.Operations.GetEnumerator();
        RunNextOperations(operationEnumerator);
      }
    }

    /// <summary>
    /// Run the Execution of a Check Operation.
    /// </summary>
    /// <param name="checkOperation">Check Operation Factory Information.</param>
    /// <returns>Check Result.</returns>
    private bool RunCheck(ICheckOperationFactoryInformation checkOperation)
    {
      var operationId = checkOperation.OperationId;
      var checkResult = false;
      var retryAttempt = 0;
      var executed = false;

      try
      {
        var operation = GetCheckOperation(checkOperation);

        BeginOperation(operationId);

        // Retries is the number of extra attempts, so Retries = 2 allows up to three calls to
        // Check before giving up.
        while (retryAttempt <= checkOperation.Retries && !executed)
        {
          try
          {
            checkResult = operation.Check();
            executed = true;
          }
          catch (Exception exception)
          {
            // The retry count passed with a fault is zero-based: the first failure reports 0, the
            // second 1.
            FaultOperation(operationId, exception, retryAttempt);
            retryAttempt++;
            // The wait also happens after the last failed attempt, before the loop ends.
            Thread.Sleep(checkOperation.RetryWait);
          }
          finally
          {
            // This runs after every attempt, successful or not, so each attempt reports Started
            // once and Waiting at least once.
            EndOperation(operationId);
          }
        }

        // The check operation is disposed once its attempts are over, so each retry calls Check
        // on the same live object.
        operation.Dispose();
      }
      catch (Exception exception)
      {
        FaultOperation(operationId, exception, retryAttempt);
      }

      // Any check that never completed stops the list, which also clears the success flag reported
      // by Finished.
      if (!executed) StopOperation(operationId);
      else OperationChange(operationId, OperationState.Finished);

      return checkResult;
    }

    /// <summary>
    /// Run the Execution of an Operation Tree.
    /// </summary>
    /// <param name="operationEnumerator">Operation Tree Enumerator.</param>
    private void RunNextOperations(IEnumerator<ITree<IOperationConfigurationInformation>> operationEnumerator)
    {
      // An empty list or child list does nothing; MoveNext is called before the first tree is
      // read.
      var shouldBreak = !operationEnumerator.MoveNext();
      while (!shouldBreak)
      {
        var tree = operationEnumerator.Current;
        if (tree == null) throw new ArgumentException(string.Format(OperationResources.MissingOperationTemplate, _OperationListInformation.Id));
        var operationInformation = tree.Value;
        var retryAttempt = 0;
        var executed = false;
        // Stop is the default so that an operation which never ran, because generation failed on
        // every attempt or Retries is negative, stops the list.
        var operationAction = OperationAction.Stop;
        var operationId = operationInformation.OperationId;

        // Each operation gets Retries + 1 attempts; a success ends the loop at once and its
        // SuccessAction decides what follows.
        while (retryAttempt <= operationInformation.Retries && !executed)
        {
          try
          {
            var operation = GetOperation(operationInformation);

            // A null operation is reported as a fault and uses up a retry.
            if (operation == null)
            {
              // operation generation failed.   
              FaultOperation(operationId, new ElmerioEngineException(OperationResources.OperationGenerationFailedMessage), retryAttempt);
              operationAction = OperationAction.Stop;
              retryAttempt++;
            }
            else
            {
              BeginOperation(operationId);

              try
              {
                operation.Execute();
                executed = true;
                operationAction = operationInformation.SuccessAction;
              }
              finally
              {
                operation.Dispose();
              }
            }
          }
          catch (Exception exception)
          {
            FaultOperation(operationId, exception, retryAttempt);
            // Only the last failed attempt takes the configured FailureAction; earlier failures
            // wait RetryWait and try again.
            if (retryAttempt >= operationInformation.Retries) operationAction = operationInformation.FailureAction;
            else Thread.Sleep(operationInformation.RetryWait);
            retryAttempt++;
          }
          finally
          {
            // Waiting is reported after every attempt, including one where the operation could not
            // be generated and no Started was sent.
            EndOperation(operationId);
          }
        }

        // A step that ran is reported Finished, which the run's last-execution status records.
        if (executed) OperationChange(operationId, OperationState.Finished);

        // Stop ends this level and, because the recursive call returns normally, the caller's
        // level carries on with its next sibling.
        if (operationAction == OperationAction.Stop)
        {
          StopOperation(operationId);
          shouldBreak = true;
        }
        else
        {
          // Children run only for RunChild; any other non-stop action skips the children and moves
          // to the next sibling.
          if (operationAction == OperationAction.RunChild && tree.HasChild)
          {
            var operationEnumeratorChild = tree.Child.GetEnumerator();
            // Children are walked depth-first before the next sibling, using the same rules.
            RunNextOperations(operationEnumeratorChild);
          }
          shouldBreak = !operationEnumerator.MoveNext();
        }
      }
    }

    private void BeginOperation(Guid operationId)
    {
      OperationChange(operationId, OperationState.Running);
    }

    private void EndOperation(Guid operationId)
    {
      OperationChange(operationId, OperationState.Waiting);
    }

    private void FaultOperation(Guid operationId, Exception exception, int retryCount)
    {
      Faulted(new OperationListFaultedEventArgs(_OperationListInformation.Id, _OperationListInformation.Name, operationId, exception, retryCount));
    }

    private void StopOperation(Guid operationId)
    {
      _Succeeded = false;
      Stopped(new OperationListStoppedEventArgs(_OperationListInformation.Id, _OperationListInformation.Name, operationId));
    }

    private void OperationChange(Guid operationId, OperationState state)
    {
      OperationStatus status;
      // The check operation is found by id first, so an operation sharing the check's id would
      // update the check's state instead of its own entry.
      if (_HasCheckOperation && _CheckOperation.OperationId == operationId)
      {
        // Every state change gets a fresh change id so listeners can tell one report from the next
        // even when the state repeats.
        _CheckOperation.SetOperationChangeId(Guid.NewGuid());
        _CheckOperation.SetOperationState(state);
        status = new OperationStatus(_CheckOperation);
      }
      else
      {
        // Throws KeyNotFoundException for an id not produced by PopulateOperationDictionary; the
        // flattened tree must hold every operation that can run.
        var chOperation = _OperationCollection[operationId];
        chOperation.SetOperationChangeId(Guid.NewGuid());
        chOperation.SetOperationState(state);
        status = new OperationStatus(chOperation);
      }
      Changed(new OperationListChangedEventArgs(_OperationListInformation.Id, _OperationListInformation.Name, operationId, status));
    }

    private IOperation GetOperation(IOperationConfigurationInformation operationInformation)
    {
      // Get an Operation from an Operation Factory.
      var factoryInformation = _OperationCollection[operationInformation.OperationId];
      var operation = _OperationPlugInGenerator.CreateComponent(factoryInformation);
      return operation;
    }

    private ICheckOperation GetCheckOperation(ICheckOperationFactoryInformation checkOperation)
    {
      return _CheckOperationPlugInGenerator.CreateComponent(checkOperation);
    }

    private void PopulateCheckOperation(ICheckOperationConfigurationInformation checkOperation)
    {
      var checkOperationFactoryInformation = _CheckOperationInformationAdapter.Transform(checkOperation);
      checkOperationFactoryInformation.SetOperationChangeId(Guid.NewGuid());
      checkOperationFactoryInformation.SetOperationState(OperationState.Waiting);
      _CheckOperation = checkOperationFactoryInformation;
    }

    private void PopulateOperationDictionary(IEnumerable<IOperationConfigurationInformation> operationConfigurationInformations)
    {
      foreach (var operationConfigurationInformation in operationConfigurationInformations)
      {
        var operationFactoryInformation = _OperationInformationAdapter.Transform(operationConfigurationInformation);
        operationFactoryInformation.SetOperationChangeId(Guid.NewGuid());
        operationFactoryInformation.SetOperationState(OperationState.Waiting);
        // Indexer assignment means a later operation with a duplicate id replaces the earlier
        // entry instead of throwing.
        _OperationCollection[operationFactoryInformation.OperationId] = operationFactoryInformation;
      }
    }

    private void Start(IOperationListStartedEventArgs eventArgs)
    {
      // Copied to a local so a handler removed between the null test and the call cannot cause a
      // null invocation.
      var local = InternalStart;
      if (local != null) local(this, eventArgs);
    }

    private void Finished(IOperationListFinishedEventArgs eventArgs)
    {
      var local = InternalFinished;
      if (local != null) local(this, eventArgs);
    }

    private void Changed(IOperationListChangedEventArgs eventArgs)
    {
      var local = InternalChanged;
      if (local != null) local(this, eventArgs);
    }

    private void Faulted(IOperationListFaultedEventArgs eventArgs)
    {
      var local = InternalFaulted;
      if (local != null) local(this, eventArgs);
    }

    private void Stopped(IOperationListStoppedEventArgs eventArgs)
    {
      var local = InternalStopped;
      if (local != null) local(this, eventArgs);
    }

    private void LogMessage(SeverityType logSeverity, string logMessage)
    {
      var logEntry = new LogEntry(DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName,
        "Operation List Executor",
        logSeverity, logMessage,
        LoggingLevel.Operational);

      _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(logEntry));
    }

    // ReSharper disable once UnusedMember.Local
    private void LogException(Exception exception, string errorMessage)
    {
      LogMessage(SeverityType.Error,
        string.Format("{0}{1}{2}{1}{3}{1}{4}", errorMessage, Environment.NewLine, ExceptionMessageSeperator, exception.Message, exception.StackTrace));
    }
  }
}
