using System;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a logging mechanism.
    /// </summary>
    public abstract class LogWriterBase : ILogWriter
    {
        #region Public methods

        /// <summary>
        /// Writes a log to the logging service.
        /// </summary>
        /// <param name="logEntry"><see cref="ILogEntry"/> to write.</param>
        public void WriteLogEntry(ILogEntry logEntry)
        {
            // Any failure is logged through the same writer and then rethrown, so callers still
            // see the original exception.
            try
            {
                WriteLogEntryBase(logEntry);
            }
            catch (Exception ex)
            {
                ILogEntry exceptionLogEntry = CreateExceptionLogEntry(ex);

                // If this write also fails, that second exception escapes instead of the original
                // one.
                WriteLogEntryBase(exceptionLogEntry);

                throw;
            }
        }

        #endregion

        #region Public Virtual Methods

        /// <summary>
        /// Derived classes can implement this to clean up any resources.
        /// This will be called in the <see cref="IDisposable.Dispose"/> implementation.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates a LogEntry that describes what exception was thrown while logging.
        /// </summary>
        /// <param name="exception">The exception to describe.</param>
        /// <returns>A log entry that describes the exception.</returns>
        private static ILogEntry CreateExceptionLogEntry(Exception exception)
        {
            // The fixed "Logging" source and module mark entries that describe the writer's own
            // failures.
            return new LogEntry(DateTime.UtcNow, "Logging", "Logging", SeverityType.Critical, String.Format("Unable to log, exception as follows:{0}{0}{1}", Environment.NewLine, exception), LoggingLevel.Warning);
        }

        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Writes a log to the logging service.
        /// </summary>
        /// <param name="logEntry"><see cref="ILogEntry"/> to write.</param>
        protected abstract void WriteLogEntryBase(ILogEntry logEntry);

        #endregion
    }
}
