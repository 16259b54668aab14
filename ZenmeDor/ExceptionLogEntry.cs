using System;

namespace ZenmeDor
{
    /// <summary>
    /// Creates a log entry for reporting an <see cref="Exception"/>.
    /// </summary>
    public class ExceptionLogEntry : ILogEntry
    {
        /// <summary>
        /// The exception is held rather than copied out, so source, module and message are read
        /// from it on every access.
        /// </summary>
        readonly Exception _LogEntryException;
        readonly SeverityType _LogEntrySeverity;
        readonly DateTime _Timestamp;
        /// <summary>
        /// Not readonly like the other fields, though only the constructor assigns it.
        /// </summary>
        LoggingLevel _LogEntryLevel;

        /// <summary>
        /// Creates a log entry containing a <see cref="SeverityType"/> of <see cref="SeverityType.Error"/>.
        /// </summary>
        /// <param name="timestamp">The timestamp of the log entry.</param>
        /// <param name="logEntryException">The exception on which to base the log entry.</param>
        /// <param name="logEntryLevel">The log entry level.</param>
        public ExceptionLogEntry(DateTime timestamp, Exception logEntryException, LoggingLevel logEntryLevel)
            :this(timestamp, SeverityType.Error, logEntryException, logEntryLevel)
        {
        }

        /// <summary>
        /// Creates a log entry containing a specified <see cref="SeverityType"/>.
        /// </summary>
        /// <param name="timestamp">The timestamp of the log entry.</param>
        /// <param name="logEntrySeverity">The severity of the log entry.</param>
        /// <param name="logEntryException">The exception on which to base the log entry.</param>
        /// <param name="logEntryLevel">The log entry level.</param>
        public ExceptionLogEntry(DateTime timestamp, SeverityType logEntrySeverity, Exception logEntryException, LoggingLevel logEntryLevel)
        {
            // No argument is checked here; a null exception is stored and only fails once a
            // property that reads it is accessed.
            _Timestamp = timestamp;
            _LogEntryLevel = logEntryLevel;
            _LogEntrySeverity = logEntrySeverity;
            _LogEntryException = logEntryException;
        }

        /// <summary>
        /// Gets the timestamp of the log entry.
        /// </summary>
        /// <value>
        /// The timestamp.
        /// </value>
        public DateTime Timestamp
        {
            get { return _Timestamp; }
        }

        /// <summary>
        /// Gets the log entry source.
        /// </summary>
        /// <value>
        /// The log entry source.
        /// </value>
        public string LogEntrySource
        {
            // Exception.Source is null until set or thrown, so an exception created but never
            // thrown may give null here.
            get { return _LogEntryException.Source; }
        }

        /// <summary>
        /// Gets the log entry module.
        /// </summary>
        /// <value>
        /// The log entry module.
        /// </value>
        public string LogEntryModule
        {
            // TargetSite is null for an exception that was never thrown, so null is returned
            // in that case.
            get { return _LogEntryException.TargetSite != null ? _LogEntryException.TargetSite.ToString() : null; }
        }

        /// <summary>
        /// Gets the log entry severity.
        /// </summary>
        /// <value>
        /// The log entry severity.
        /// </value>
        public SeverityType LogEntrySeverity
        {
            get { return _LogEntrySeverity; }
        }

        /// <summary>
        /// Gets the log entry message.
        /// </summary>
        /// <value>
        /// The log entry message.
        /// </value>
        public string LogEntryMessage
        {
            // Unlike the other exception-backed properties, Message does not come back null for a
            // thrown or unthrown exception.
            get { return _LogEntryException.Message; }
        }

        /// <summary>
        /// Gets the log entry level.
        /// </summary>
        /// <value>
        /// The log entry level.
        /// </value>
        public LoggingLevel LogEntryLevel
        {
            get { return _LogEntryLevel; }
        }
    }
}
