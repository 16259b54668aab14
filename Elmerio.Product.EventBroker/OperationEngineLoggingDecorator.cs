/*
 * Wraps another operation engine, forwards each call to it unchanged, and publishes log entries
 * about those calls through the notification message service. Every call wrapped in a try block
 * writes a Failure entry and rethrows the original exception when the wrapped engine throws. Calls
 * that change stored configuration or scheduler state also write an Information entry once the
 * wrapped call returns. The lifecycle, state and group-removal members forward with no logging.
 * The two readonly fields set in the constructor are the only state, and the class holds no locks
 * of its own.
 */
using System;
using System.Collections.Generic;

using ZenmeDor;
using ZenmeDor.Extension;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker {
	/// <summary>
	/// Each public member returns exactly what the wrapped engine returns or throws, so callers see
	/// no difference apart from the extra log traffic.
	/// </summary>
	public class OperationEngineLoggingDecorator : IOperationEngine
	{
		/// <summary>
		/// Passed as the source of every LogEntry built in LogMessage, so all entries from this
		/// decorator carry the same source label.
		/// </summary>
		private const string LogEntrySource = "Operation Engine";

		/// <summary>
		/// Target of every forwarded call; the constructor guarantees it is non-null for the
		/// object's lifetime.
		/// </summary>
		private readonly IOperationEngine _DecoratedEngine;
		/// <summary>
		/// Used only by LogMessage to publish each entry to the sinks registered for
		/// ILogEntryNotification.
		/// </summary>
		private readonly INotificationMessageService _MessageService;

		public OperationEngineLoggingDecorator(IOperationEngine operationEngine, INotificationMessageService messageService)
		{
			// Both arguments are checked before any field is assigned, so a half-built decorator
			// is never returned.
			if (operationEngine == null) { throw new ArgumentNullException("operationEngine"); }
			if (messageService == null) { throw new ArgumentNullException("messageService"); }

			_DecoratedEngine = operationEngine;
			_MessageService = messageService;
		}

		#region IEngineState Members
		/// <summary>
		/// The status and lifecycle members cast the wrapped engine to the interface that declares
		/// each member and forward through that cast.
		/// </summary>
		public EngineState State { get { return (_DecoratedEngine as IEngineState).State; } }
		#endregion

		#region IEngineStatus Members
		public Guid ChangeId { get { return (_DecoratedEngine as IEngineStatus).ChangeId; } }
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposing the decorator disposes the wrapped engine, so whoever owns the decorator owns
		/// the engine as well.
		/// </summary>
		public void Dispose() { _DecoratedEngine.Dispose(); }
		#endregion

		#region IElmerioEnginePlugIn Members
		/// <summary>
		/// Lifecycle calls are not wrapped in try blocks, so their exceptions propagate without any
		/// log entry.
		/// </summary>
		public void Initialize() { (_DecoratedEngine as IElmerioEnginePlugIn).Initialize(); }
		public void Start() { (_DecoratedEngine as IElmerioEnginePlugIn).Start(); }
		public void Stop() { (_DecoratedEngine as IElmerioEnginePlugIn).Stop(); }
		#endregion

		#region INotificationSink<IGroupRemovedMessage> Members
		/// <summary>
		/// Group-removal notifications reach the wrapped engine directly, with no logging.
		/// </summary>
		public void Notify(IGroupRemovedMessage message) { (_DecoratedEngine as INotificationSink<IGroupRemovedMessage>).Notify(message); }
		#endregion

		/// <summary>
		/// The pattern repeated below is: call the wrapped engine, log Information on success, and
		/// on any exception log Failure and rethrow.
		/// </summary>
		public void StartScheduler()
		{
			try
			{
				_DecoratedEngine.StartScheduler();
				// This runs only when the wrapped call returned normally. Because it sits inside
				// the try, an exception from the logging itself is also caught, logged as a
				// failure and rethrown.
				LogMessage(SeverityType.Information, OperationEngineResources.StartSchedulerSuccessMessage);
			}
			catch (Exception exception)
			{
				LogException(exception, OperationEngineResources.StartSchedulerErrorMessage);
				// A bare throw rethrows the caught exception with its original stack trace, so
				// callers see the wrapped engine's error rather than one from this class.
				throw;
			}
		}

		public void StopScheduler()
		{
			try
			{
				_DecoratedEngine.StopScheduler();
				LogMessage(SeverityType.Information, OperationEngineResources.StopSchedulerSuccessMessage);
			}
			catch (Exception exception)
			{
				LogException(exception, OperationEngineResources.StopSchedulerErrorMessage);
				throw;
			}
		}

		/// <summary>
		/// Read-only queries write no success entry. Only exceptions raised during the call are
		/// logged; errors raised later, while the caller enumerates the returned sequence, happen
		/// outside this try block.
		/// </summary>
		public IEnumerable<IOperationListInformation> GetOperationLists()
		{
			try
			{
				var operationLists = _DecoratedEngine.GetOperationLists();
				return operationLists;
			}
			catch (Exception exception)
			{
				LogException(exception, OperationEngineResources.GetOperationListsErrorMessage);
				throw;
			}
		}

		public IEnumerable<IOperationListInformation> GetOperationLists(string name)
		{
			try
			{
				var operationLists = _DecoratedEngine.GetOperationLists(name);
				return operationLists;
			}
			catch (Exception exception)
			{
				// The requested name is put into the failure text; string.Format writes a null
				// name as an empty string.
				LogException(exception, string.Format(OperationEngineResources.GetOperationListsByNameErrorMessage, name));
				throw;
			}
		}

		public IOperationListInformation GetOperationList(Guid id)
		{
			try
			{
				var operationList = _DecoratedEngine.GetOperationList(id);
				return operationList;
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.GetOperationListByIdErrorMessage, id));
				throw;
			}
		}

		/// <summary>
		/// Shares the failure text of the parameterless overload, so the requested ids do not
		/// appear in the log.
		/// </summary>
		public IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> ids)
		{
			try
			{
				return _DecoratedEngine.GetOperationLists(ids);
			}
			catch (Exception exception)
			{
				LogException(exception, OperationEngineResources.GetOperationListsErrorMessage);
				throw;
			}
		}

		public IEnumerable<IOperationFactory> GetOperationPlugIns()
		{
			try
			{
				return _DecoratedEngine.GetOperationPlugIns();
			}
			catch (Exception exception)
			{
				LogException(exception, OperationEngineResources.GetOperationPlugInsErrorMessage);
				throw;
			}
		}

		public IEnumerable<ICheckOperationFactory> GetCheckOperationPlugIns()
		{
			try
			{
				return _DecoratedEngine.GetCheckOperationPlugIns();
			}
			catch (Exception exception)
			{
				LogException(exception, OperationEngineResources.GetOperationPlugInsErrorMessage);
				throw;
			}
		}

		public void AddOperationList(IOperationListInformation operationListInformation)
		{
			try
			{
				_DecoratedEngine.AddOperationList(operationListInformation);
				// The list name is read from the argument after the wrapped call returns and is
				// placed into the success text.
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.AddOperationListSuccessMessage, operationListInformation.Name));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationListErrorMessage, operationListInformation.Name));
				throw;
			}
		}

		public void UpdateOperationList(IOperationListInformation operationListInformation)
		{
			try
			{
				_DecoratedEngine.UpdateOperationList(operationListInformation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.UpdateOperationListSuccessMessage, operationListInformation.Name));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.UpdateOperationListErrorMessage, operationListInformation.Name));
				throw;
			}
		}

		/// <summary>
		/// The overloads taking BasicOperationListInformation produce the same messages as the
		/// interface overloads; which one runs is chosen at compile time from the argument's static
		/// type.
		/// </summary>
		public void AddOperationList(BasicOperationListInformation operationListInformation)
		{
			try
			{
				_DecoratedEngine.AddOperationList(operationListInformation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.AddOperationListSuccessMessage, operationListInformation.Name));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationListErrorMessage, operationListInformation.Name));
				throw;
			}
		}

		public void UpdateOperationList(BasicOperationListInformation operationListInformation)
		{
			try
			{
				_DecoratedEngine.UpdateOperationList(operationListInformation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.UpdateOperationListSuccessMessage, operationListInformation.Name));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.UpdateOperationListErrorMessage, operationListInformation.Name));
				throw;
			}
		}

		public void DeleteOperationList(Guid id)
		{
			try
			{
				_DecoratedEngine.DeleteOperationList(id);
				// The Guid is formatted with its default string form, for example
				// 3f2504e0-4f89-11d3-9a0c-0305e82c3301.
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.DeleteOperationListSuccessMesage, id));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.DeleteOperationListErrorMessage, id));
				throw;
			}
		}

		/// <summary>
		/// Timing messages identify only the operation list; the timing itself does not appear in
		/// either entry.
		/// </summary>
		public void AddNewTiming(Guid operationListId, ITiming timing)
		{
			try
			{
				_DecoratedEngine.AddNewTiming(operationListId, timing);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.AddNewTimingSuccessMessage, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddTimingErrorMessage, operationListId));
				throw;
			}
		}

		public void UpdateExistingTiming(Guid operationListId, ITiming timing)
		{
			try
			{
				_DecoratedEngine.UpdateExistingTiming(operationListId, timing);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.UpdateTimingSuccessMessage, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.EditTimingErrorMessage, operationListId));
				throw;
			}
		}

		public void DeleteTiming(Guid operationListId, Guid timingId)
		{
			try
			{
				_DecoratedEngine.DeleteTiming(operationListId, timingId);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.DeleteTimingSuccessMessage, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.DeleteTimingErrorMessage, operationListId));
				throw;
			}
		}

		/// <summary>
		/// Group queries and group assignments write only failure entries.
		/// </summary>
		public GroupContents GetGroupContents(Guid groupId)
		{
			try
			{
				return _DecoratedEngine.GetGroupContents(groupId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.GetGroupContentsErrorMessage, groupId));
				throw;
			}
		}

		public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
		{
			try
			{
				_DecoratedEngine.SetGroupOnOperationList(operationListId, groupId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.SetGroupOnOperationListErrorMessage, operationListId));
				throw;
			}
		}

		public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
		{
			try
			{
				_DecoratedEngine.SetTriggerGroupOnOperationList(operationListId, groupId);
			}
			catch (Exception exception)
			{
				// Setting a trigger group reuses the failure text of SetGroupOnOperationList, so
				// the two cases look alike in the log.
				LogException(exception, string.Format(OperationEngineResources.SetGroupOnOperationListErrorMessage, operationListId));
				throw;
			}
		}

		public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
		{
			try
			{
				_DecoratedEngine.RemoveGroupFromOperationList(operationListId, groupId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.RemoveGroupFromOperationListErrorMessage, operationListId));
				throw;
			}
		}

		public IDictionary<Guid, IOperationListStatus> GetOperationListStatuses()
		{
			try
			{
				return _DecoratedEngine.GetOperationListStatuses();
			}
			catch (Exception exception)
			{
				// string.Format is called with no arguments, so this resource text goes into the
				// entry as is and must contain no placeholders.
				LogException(exception, string.Format(OperationEngineResources.GetOperationListStatuses));
				throw;
			}
		}

		/// <summary>
		/// Success entries name the operation's plug-in and the list. Failure entries name the
		/// operation id and the list.
		/// </summary>
		public void AddOperation(Guid operationListId, IOperationConfigurationInformation operation)
		{
			try
			{
				_DecoratedEngine.AddOperation(operationListId, operation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.CreateOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationErrorMessage, operation.OperationId, operationListId));
				throw;
			}
		}

		public void UpdateOperation(Guid operationListId, Guid oldOperationId, IOperationConfigurationInformation operation)
		{
			try
			{
				// oldOperationId is not logged. Both entries describe the operation passed in.
				_DecoratedEngine.UpdateOperation(operationListId, oldOperationId, operation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.UpdateOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.UpdateOperationErrorMessage, operation.OperationId, operationListId));
				throw;
			}
		}

		/// <summary>
		/// The add and insert variants below share the create success text and the add failure
		/// text, so the log does not show which variant ran.
		/// </summary>
		public void AddNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
		{
			try
			{
				_DecoratedEngine.AddNextOperation(operationListId, parentOperationId, operation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.CreateOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationErrorMessage, operation.OperationId, operationListId));
				throw;
			}
		}

		public void AddChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
		{
			try
			{
				_DecoratedEngine.AddChildOperation(operationListId, parentOperationId, operation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.CreateOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationErrorMessage, operation.OperationId, operationListId));
				throw;
			}
		}

		public void InsertNextOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
		{
			try
			{
				_DecoratedEngine.InsertNextOperation(operationListId, parentOperationId, operation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.CreateOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationErrorMessage, operation.OperationId, operationListId));
				throw;
			}
		}

		public void InsertChildOperation(Guid operationListId, Guid parentOperationId, IOperationConfigurationInformation operation)
		{
			try
			{
				_DecoratedEngine.InsertChildOperation(operationListId, parentOperationId, operation);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.CreateOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AddOperationErrorMessage, operation.OperationId, operationListId));
				throw;
			}
		}

		/// <summary>
		/// Both entries carry the operation id first and the list id second.
		/// </summary>
		public void DeleteOperation(Guid operationListId, Guid operationId)
		{
			try
			{
				_DecoratedEngine.DeleteOperation(operationListId, operationId);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.DeleteOperationSuccessMessage, operationId, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.DeleteOperationErrorMessage, operationId, operationListId));
				throw;
			}
		}

		/// <summary>
		/// The move methods write no success entry and share one failure text that takes the
		/// operation id and the list id.
		/// </summary>
		public void PromoteOperation(Guid operationListId, Guid operationId)
		{
			try
			{
				_DecoratedEngine.PromoteOperation(operationListId, operationId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.MoveOperationErrorMessage, operationId, operationListId));
				throw;
			}
		}

		public void DemoteOperation(Guid operationListId, Guid operationId)
		{
			try
			{
				_DecoratedEngine.DemoteOperation(operationListId, operationId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.MoveOperationErrorMessage, operationId, operationListId));
				throw;
			}
		}

		public void MoveOperationUp(Guid operationListId, Guid operationId)
		{
			try
			{
				_DecoratedEngine.MoveOperationUp(operationListId, operationId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.MoveOperationErrorMessage, operationId, operationListId));
				throw;
			}
		}

		public void MoveOperationNext(Guid operationListId, Guid operationId)
		{
			try
			{
				_DecoratedEngine.MoveOperationNext(operationListId, operationId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.MoveOperationErrorMessage, operationId, operationListId));
				throw;
			}
		}

		public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
		{
			try
			{
				_DecoratedEngine.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
			}
			catch (Exception exception)
			{
				// Only the first of the two swapped operations is put into the failure text.
				LogException(exception, string.Format(OperationEngineResources.MoveOperationErrorMessage, firstOperationId, operationListId));
				throw;
			}
		}

		public void RunOperationList(Guid id)
		{
			try
			{
				// A run request is not logged on success; only a failure leaves an entry.
				_DecoratedEngine.RunOperationList(id);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.RunOperationListErrorMessage, id));
				throw;
			}
		}

		public void ToggleOperationListEnabled(Guid id, bool enabled)
		{
			try
			{
				_DecoratedEngine.ToggleOperationListEnabled(id, enabled);
			}
			catch (Exception exception)
			{
				// The requested enabled value is not part of the failure text; only the list id
				// is.
				LogException(exception, string.Format(OperationEngineResources.ToggleOperationListEnabledErrorMessage, id));
				throw;
			}
		}

		public IDictionary<Guid, string> GetOperationListsInGroup(Guid groupId)
		{
			try
			{
				return _DecoratedEngine.GetOperationListsInGroup(groupId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.GetOperationListsInGroupErrorMessage, groupId));
				throw;
			}
		}

		public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
		{
			try
			{
				return _DecoratedEngine.GetOperationListCurrentExecutionStatus(operationListId);
			}
			catch (Exception exception)
			{
				// The current-status and last-status queries share one failure text, so the log
				// does not tell them apart.
				LogException(exception, string.Format(OperationEngineResources.GetOperationListExecutionStatusErrorMessage, operationListId));
				throw;
			}
		}

		public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
		{
			try
			{
				return _DecoratedEngine.GetOperationListLastExecutionStatus(operationListId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.GetOperationListExecutionStatusErrorMessage, operationListId));
				throw;
			}
		}

		public void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation)
		{
			try
			{
				_DecoratedEngine.SetCheckOperation(operationListId, operation);
				// The success text names the check operation's plug-in and the list; the failure
				// text names only the list.
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.SetCheckOperationSuccessMessage, operation.PlugInName, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.SetCheckOperationErrorMessage, operationListId));
				throw;
			}
		}

		public void RemoveCheckOperation(Guid operationListId)
		{
			try
			{
				_DecoratedEngine.RemoveCheckOperation(operationListId);
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.RemoveCheckOperationSuccessMessage, operationListId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.RemoveCheckOperationErrorMessage, operationListId));
				throw;
			}
		}

		public void RemoveOperationAgents(Guid agentId)
		{
			try
			{
				// The agent-removal methods write no success entry. Their failure texts come from
				// resources named without an ErrorMessage suffix.
				_DecoratedEngine.RemoveOperationAgents(agentId);
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.RemoveOperationAgents, agentId));
				throw;
			}
		}

		public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
		{
			try
			{
				_DecoratedEngine.RemoveAgentFromOperation(operationListId, operationId, agentId);
			}
			catch (Exception exception)
			{
				// The agent id comes first and the operation id second; the list id is not logged.
				LogException(exception, string.Format(OperationEngineResources.RemoveAgentFromOperation, agentId, operationId));
				throw;
			}
		}

		public void AutoConfigureForFIMAgent(Guid agentId)
		{
			try
			{
				_DecoratedEngine.AutoConfigureForFIMAgent(agentId);
				// On success the agent id is logged, and the same id is used in the failure text.
				LogMessage(SeverityType.Information, string.Format(OperationEngineResources.FIMAgentConfiguredSuccessMessage, agentId));
			}
			catch (Exception exception)
			{
				LogException(exception, string.Format(OperationEngineResources.AutoConfigureFIMAgentErrorMessage, agentId));
				throw;
			}
		}


		/// <summary>
		/// Builds one LogEntry and publishes it synchronously through the message service before
		/// returning to the calling method.
		/// </summary>
		private void LogMessage(SeverityType logSeverity, string logMessage)
		{
			// Timestamps use UTC. Every entry is stamped with the branding name, the fixed source
			// label and LoggingLevel.Message, whatever its severity.
			var log = new LogEntry(DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, LogEntrySource, logSeverity, logMessage, LoggingLevel.Message);
			_MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(log));
		}

		/// <summary>
		/// Turns an exception into a Failure entry whose text starts with the caller's message.
		/// </summary>
		private void LogException(Exception exception, string errorMessage)
		{
			// The exception is formatted through its ToString, so the entry holds its type,
			// message and stack trace, for example "could not add list X", a line break, then
			// "System.InvalidOperationException: ..." and the trace.
			LogMessage(SeverityType.Failure, string.Format("{0}{1}{2}", errorMessage, Environment.NewLine, exception));
		}

	}
}
