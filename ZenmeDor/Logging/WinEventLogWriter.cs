namespace ZenmeDor
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// This class writes log entries to a Windows event log. Each entry is written under its own
    /// <see cref="ILogEntry.LogEntrySource"/> as the event source, which is registered with the
    /// log when it does not exist yet.
    /// </summary>
    public class WinEventLogWriter : LogWriterBase
    {
        #region Constants

        private const string WriteFailedMessageTemplate = "Unable to write to the {0} event log as source {1}.";

        #endregion

        #region Fields

        private readonly string _LogName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new writer to the specified event log.
        /// </summary>
        /// <param name="logName">The name of the event log, for example "Application".</param>
        public WinEventLogWriter(string logName)
        {
            if (logName == null)
            {
                throw new ArgumentNullException("logName");
            }

            this._LogName = logName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property returns the name of the event log written to.
        /// </summary>
        public string LogName
        {
            get
            {
                return this._LogName;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method writes the entry's text to the event log, as an error, a warning or an
        /// information event according to its severity.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        /// <exception cref="WinEventLogWriterException">Thrown when the event log cannot be written.</exception>
        protected override void WriteLogEntryBase(ILogEntry logEntry)
        {
            if (logEntry == null)
            {
                throw new ArgumentNullException("logEntry");
            }

            string source = logEntry.LogEntrySource;
            try
            {
                if (!EventLog.SourceExists(source))
                {
                    EventLog.CreateEventSource(source, this._LogName);
                }

                using (var eventLog = new EventLog(this._LogName) { Source = source })
                {
                    eventLog.WriteEntry(logEntry.ToString(), ToEntryType(logEntry.LogEntrySeverity));
                }
            }
            catch (Exception exception)
            {
                throw new WinEventLogWriterException(string.Format(WriteFailedMessageTemplate, this._LogName, source), exception);
            }
        }

        private static EventLogEntryType ToEntryType(SeverityType severity)
        {
            EventLogEntryType entryType;
            switch (severity)
            {
                case SeverityType.Information:
                    entryType = EventLogEntryType.Information;
                    break;

                case SeverityType.Warning:
                    entryType = EventLogEntryType.Warning;
                    break;

                default:
                    entryType = EventLogEntryType.Error;
                    break;
            }

            return entryType;
        }

        #endregion
    }

    /// <summary>
    /// This class writes log entries to the Windows Application event log.
    /// </summary>
    public class ApplicationWinEventLogWriter : WinEventLogWriter
    {
        /// <summary>
        /// This constant is the name of the Application event log.
        /// </summary>
        public const string ApplicationLogName = "Application";

        /// <summary>
        /// This constructor initializes a new writer to the Application event log.
        /// </summary>
        public ApplicationWinEventLogWriter()
            : base(ApplicationLogName)
        {
        }
    }
}
