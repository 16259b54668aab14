using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a logging entry.
    /// </summary>
    [DataContract]
    public class LogEntry : ILogEntry
    {
        /// <summary>
        /// Tab separated, in the order timestamp, severity, module, source, message, which differs
        /// from the constructor's parameter order.
        /// </summary>
        const string LogEntryTemplate = "{0}\t{1}\t{2}\t{3}\t{4}";

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class.
        /// </summary>
        /// <param name="timestamp">The recorded timestamp.</param>
        /// <param name="logEntrySource">The source.</param>
        /// <param name="logEntryModule">The module.</param>
        /// <param name="logEntrySeverity">The severity.</param>
        /// <param name="logEntryMessage">The message.</param>
        /// <param name="logEntryLevel">The log entry level.</param>
        public LogEntry(System.DateTime timestamp, string logEntrySource, string logEntryModule, SeverityType logEntrySeverity, string logEntryMessage, LoggingLevel logEntryLevel)
        {
            // Values are stored as given; null strings are kept and format as empty text in
            // ToString.
            Timestamp = timestamp;
            // The level is stored and serialized but is not part of the ToString output.
            LogEntryLevel = logEntryLevel;
            LogEntrySource = logEntrySource;
            LogEntryModule = logEntryModule;
            LogEntrySeverity = logEntrySeverity;
            LogEntryMessage = logEntryMessage;
        }

        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        /// <value>The timestamp.</value>
        [DataMember]
        public System.DateTime Timestamp { get; protected set; }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        [DataMember]
        public string LogEntrySource { get; protected set; }

        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <value>The module.</value>
        [DataMember]
        public string LogEntryModule { get; protected set; }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        [DataMember]
        public SeverityType LogEntrySeverity { get; protected set; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        [DataMember]
        public string LogEntryMessage { get; protected set; }

        /// <summary>
        /// Gets the log entry level.
        /// </summary>
        /// <value>
        /// The log entry level.
        /// </value>
        [DataMember]
        public LoggingLevel LogEntryLevel { get; protected set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the <see cref="ILogEntry"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Timestamp and severity use their default ToString, so the timestamp text depends on
            // the current culture.
            return string.Format(LogEntryTemplate, Timestamp, LogEntrySeverity, LogEntryModule, LogEntrySource, LogEntryMessage);
        }
    }
}
