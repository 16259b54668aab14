/*
 * Wraps an exception as an ILogEntry whose severity is always Error. The message holds the full
 * exception text, and the module line holds only the exception's Message. The timestamp is fixed
 * in UTC when the entry is built.
 */
using System;
using ZenmeDor;

namespace Elmerio.EventBroker.Web
{
    public class EvroDexErrorLogEntry : ILogEntry
    {
        /// <summary>
        /// {0} gets Environment.NewLine and {1} the exception's ToString, so the type, message and
        /// stack trace start on their own line.
        /// </summary>
        private const string LogEntryMessageTemplate = "The following web occured:{0}{1}";
        private const string LogEntryModuleTemplate = "Web error: {0}";

        private readonly Exception _Error;

        public DateTime Timestamp { get; private set; }

        public string LogEntrySource { get; private set; }

        public LoggingLevel LogEntryLevel { get; private set; }

        public SeverityType LogEntrySeverity
        {
            // Fixed regardless of the LoggingLevel passed to the constructor.
            get { return SeverityType.Error; }
        }

        public string LogEntryMessage
        {
            get { return String.Format(LogEntryMessageTemplate, Environment.NewLine, _Error); }
        }

        public string LogEntryModule
        {
            get { return String.Format(LogEntryModuleTemplate, _Error.Message); }
        }

        //Constructors
        public EvroDexErrorLogEntry(Exception error, string logEntrySource, LoggingLevel logEntryLevel)
        {
            // Both null checks come before any assignment, because a null error would make every
            // message property and ToString throw later.
            if (error == null)
            {
                throw new ArgumentNullException("error");
            }

            if (logEntrySource == null)
            {
                throw new ArgumentNullException("logEntrySource");
            }

            _Error = error;
            LogEntrySource = logEntrySource;
            LogEntryLevel = logEntryLevel;

            // Read once here, so the entry keeps its creation time rather than the time it is
            // read.
            Timestamp = DateTime.UtcNow;
        }

        //Functions
        public override string ToString()
        {
            return _Error.ToString();
        }
    }
}
