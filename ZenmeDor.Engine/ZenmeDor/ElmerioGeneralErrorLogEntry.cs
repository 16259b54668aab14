/*
 * Wraps an exception as a log entry whose severity is always Error and whose logging level is
 * chosen by the caller. The timestamp is taken in UTC when the entry is constructed. The module
 * and message text are built from the stored exception each time they are read. For example, an
 * exception with message "x" gives the module "General server error: x". The message is the
 * template text, a newline and then the exception's full ToString output.
 */
using System;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public class ElmerioGeneralErrorLogEntry : ILogEntry
    {
        #region Private Constants
        /// <summary>
        /// </summary>
        private const string LogEntryMessageTemplate = "The following general server error occured:{0}{1}";

        /// <summary>
        /// </summary>
        private const string LogEntryModuleTemplate = "General server error: {0}";
        #endregion Private Constants

        #region Private Fields
        /// <summary>
        /// </summary>
        private readonly Exception _error;
        /// <summary>
        /// </summary>
        private readonly LoggingLevel _logEntryLevel;
        /// <summary>
        /// </summary>
        private readonly string _logEntrySource;
        /// <summary>
        /// </summary>
        private readonly DateTime _timestamp;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// </summary>
        /// <param name="error"></param>
        /// <param name="logEntrySource"></param>
        /// <param name="logEntryLevel"></param>
        public ElmerioGeneralErrorLogEntry(Exception error, string logEntrySource, LoggingLevel logEntryLevel)
        {
            // Both checks are needed because every text property reads the error, and the source
            // is returned as given.
            if (null == error)
            {
                throw new ArgumentNullException(nameof(error));
            }

            if (null == logEntrySource)
            {
                throw new ArgumentNullException(nameof(logEntrySource));
            }

            _error = error;
            _logEntryLevel = logEntryLevel;
            _logEntrySource = logEntrySource;
            // This records when the entry is created, not when the exception was thrown.
            _timestamp = DateTime.UtcNow;
        }
        #endregion Public Constructors

        #region Public Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public DateTime Timestamp => _timestamp;

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public string LogEntrySource => _logEntrySource;

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public string LogEntryModule => string.Format(LogEntryModuleTemplate, _error.Message);

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public SeverityType LogEntrySeverity => SeverityType.Error;

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public string LogEntryMessage => string.Format(LogEntryMessageTemplate, Environment.NewLine, _error);

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public LoggingLevel LogEntryLevel => _logEntryLevel;
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Unlike LogEntryMessage, this returns the exception's own text without the template
            // prefix.
            return _error.ToString();
        }
        #endregion Public Methods
    }
}
