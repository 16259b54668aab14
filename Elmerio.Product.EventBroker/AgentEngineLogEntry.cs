using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Records the time in UTC at the Recommended logging level, using the engine's module name
    /// from resources.
    /// </summary>
    public class AgentEngineLogEntry : LogEntry
    {
        /// <summary>
        ///   Constructor. Constructs an instance of the Agent Engine log entry for the supplied log details.
        /// </summary>
        /// <param name = "logEntrySeverity">The severity of the log entry to record.</param>
        /// <param name = "logEntryMessage">The of the log entry to record.</param>
        public AgentEngineLogEntry(SeverityType logEntrySeverity, string logEntryMessage)
            : base(System.DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, 
                AgentEngineResources.AgentEngineLogEntryModule, logEntrySeverity, logEntryMessage,LoggingLevel.Recommended)
        {
        }
    }
}
