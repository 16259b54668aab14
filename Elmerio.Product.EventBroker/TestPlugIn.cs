namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Threading;
	using ZenmeDor;

	/// <summary>
	/// Plug-in used for testing the configuration of triggers, schedules and notification events.
	/// </summary>
	public class TestPlugIn : IOperation
	{
		/// <summary>
		/// Started message template.
		/// </summary>
		private const string StartedMessageTemplate = "Started: {0}";

		/// <summary>
		/// Finished message template.
		/// </summary>
		private const string FinishedMessageTemplate = "Finished: {0}";

		/// <summary>
		/// The 'PlugIn' name.
		/// </summary>
		private const string PlugInName = "TestPlugIn";

		/// <summary>
		/// Exception for the name template.
		/// </summary>
		private const string TestExceptionTemplate = "Test exception in: {0}";

		/// <summary>
		/// The log writer.
		/// </summary>
		private readonly ILogWriter _LogWriter;

		/// <summary>
		/// The time span that the 'PlugIn' executes for.
		/// </summary>
		private readonly TimeSpan _ExecuteTimeSpan;

		/// <summary>
		/// Operation id.
		/// </summary>
		private readonly Guid _OperationId;

		/// <summary>
		/// Flag to throw the exception in the 'PlugIn'.
		/// </summary>
		private readonly bool _ThrowException;

		/// <summary>
		/// Company and product name.
		/// </summary>
		private readonly string _CompanyAndProductName;

		/// <summary>
		/// Initializes a new instance of the TestPlugIn class.
		/// </summary>
		/// <param name="logWriter">
		/// The log writer.
		/// </param>
		/// <param name="executeTimeSpan">
		/// The time span to execute the 'PlugIn' for.
		/// </param>
		/// <param name="operationId">
		/// The operation id.
		/// </param>
		/// <param name="throwException">
		/// True to throw the exception in the 'PlugIn'.
		/// </param>
		public TestPlugIn(ILogWriter logWriter, TimeSpan executeTimeSpan, Guid operationId, bool throwException)
		{
			if (logWriter == null)
			{
				// Fail at construction rather than at the first LogAction call inside Execute,
				// where a null writer would surface as a NullReferenceException.
				throw new ArgumentNullException("logWriter");
			}

			this._LogWriter = logWriter;
			// Execute passes this to Thread.Sleep, so a zero span returns at once, and it is not
			// checked for range here.
			this._ExecuteTimeSpan = executeTimeSpan;
			this._OperationId = operationId;
			// When true, Execute throws after the sleep, so the started entry is written and the
			// finished entry never is.
			this._ThrowException = throwException;
			// Read once here so every log entry from this instance carries the same source name,
			// even if the branding changes later.
			this._CompanyAndProductName = EventBrokerBranding.Instance.CompanyAndProductName;
		}

		/// <summary>
		/// Execute the 'PlugIn'.
		/// </summary>
		public void Execute()
		{
			// Log the start of the 'PlugIn' execution.
			this.LogAction(string.Format(StartedMessageTemplate, this._OperationId));

			// Sleep the thread for the requested time span.
			Thread.Sleep(this._ExecuteTimeSpan);

			// Was the exception in the 'PlugIn' requested?
			if (this._ThrowException)
			{
				// Throw an exception.
				throw new Exception(string.Format(TestExceptionTemplate, PlugInName));
			}

			// Log the finish of the 'PlugIn' execution.
			this.LogAction(string.Format(FinishedMessageTemplate, this._OperationId));
		}

		/// <summary>
		/// Log the specified action.
		/// </summary>
		/// <param name="action">
		/// The action.
		/// </param>
		private void LogAction(string action)
		{
			// The timestamp is UTC and the entry is Verbose, so it only appears when logging is
			// set to that level.
			var logEntry = new LogEntry(DateTime.UtcNow, _CompanyAndProductName, TestPlugIn.PlugInName, SeverityType.Information, action, LoggingLevel.Verbose);
			this._LogWriter.WriteLogEntry(logEntry);
		}

		/// <summary>
		/// Dispose of the instance.
		/// </summary>
		public void Dispose()
		{
			// Nothing to do.
		}
	}
}
