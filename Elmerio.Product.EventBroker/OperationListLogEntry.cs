using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>An operation list log entry.</summary>
	public class OperationListLogEntry : LogEntry
	{
		/// <summary>Initializes a new instance of the <see cref="OperationListLogEntry"/> class.</summary>
		/// <param name="logEntrySeverity">The log entry severity.</param>
		/// <param name="logEntryMessage">The log entry message.</param>
		public OperationListLogEntry(SeverityType logEntrySeverity, string logEntryMessage) : base(System.DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, OperationResources.OperationLogEntryModule, logEntrySeverity, logEntryMessage, LoggingLevel.Normal)
		{
		}
	}
}
