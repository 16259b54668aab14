namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ZenmeDor;
    using Elmerio.Notification;

    /// <summary>
    /// The Logging Engine Logging Decorator.
    /// </summary>
    public class LoggingEngineLoggingDecorator : ILoggingEngine
    {
        #region Constants

        /// <summary>
        /// Shown as the source of every entry this decorator logs.
        /// </summary>
        private const string LogEntrySource = "Logging Engine";

        #endregion

        #region Fields

        private readonly ILoggingEngine _DecoratedEngine;
        private readonly INotificationMessageService _MessageService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingEngineLoggingDecorator"/> class.
        /// </summary>
        /// <param name="decoratedEngine">The decorated engine.</param>
        /// <param name="messageService">The message service.</param>
        public LoggingEngineLoggingDecorator(ILoggingEngine decoratedEngine, INotificationMessageService messageService)
        {
            // Both are needed: one takes every call, the other carries the log entries this class
            // writes.
            if (decoratedEngine == null)
            {
                throw new ArgumentNullException("decoratedEngine");
            }

            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            _DecoratedEngine = decoratedEngine;
            _MessageService = messageService;
        }

        #endregion

        #region IEngineStatus Implementations

        /// <summary>
        /// Gets the state.
        /// </summary>
        public EngineState State
        {
            // Status members pass straight through and are never logged, because they cannot fail
            // here.
            get { return _DecoratedEngine.State; }
        }

        /// <summary>
        /// Gets the change identifier.
        /// </summary>
        public Guid ChangeId
        {
            get { return _DecoratedEngine.ChangeId; }
        }

        #endregion

        #region ILoggingEngine Implementations

        /// <summary>
        /// Disposes the decorated engine.
        /// </summary>
        public void Dispose()
        {
            // Lifecycle calls pass through with no try block, so a failure in them is not logged
            // by this class.
            _DecoratedEngine.Dispose();
        }

        /// <summary>
        /// Initializes the decorated engine.
        /// </summary>
        public void Initialize()
        {
            _DecoratedEngine.Initialize();
        }

        /// <summary>
        /// Performs the state of the engine changes to started.
        /// </summary>
        public void Start()
        {
            _DecoratedEngine.Start();
        }

        /// <summary>
        /// Performs the state of the engine changes to stopped.
        /// </summary>
        public void Stop()
        {
            _DecoratedEngine.Stop();
        }

        /// <summary>
        /// Reads the current log data.
        /// </summary>
        public IEnumerable<ILogEntry> ReadCurrentLog()
        {
            // Each read logs the failure and then rethrows with throw; so callers get the original
            // exception and stack.
            try
            {
                // Only exceptions raised during this call are caught; a sequence read later, when
                // the caller enumerates it, fails outside this block.
                return _DecoratedEngine.ReadCurrentLog();
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Reads the current log data with paging options (skip and take).
        /// </summary>
        public IEnumerable<ILogEntry> ReadCurrentLog(int skip, int take)
        {
            try
            {
                return _DecoratedEngine.ReadCurrentLog(skip, take);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Reads the log data for the date passed, with paging options (skip and take).
        /// </summary>
        public IEnumerable<ILogEntry> ReadLog(DateTime date, int skip, int take)
        {
            try
            {
                return _DecoratedEngine.ReadLog(date, skip, take);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Reads the log data for the date passed.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLog(DateTime date)
        {
            try
            {
                return _DecoratedEngine.ReadLog(date);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Reads the log data for the date and search provided with paging options (skip and take)
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search, int skip, int take)
        {
            try
            {
                return _DecoratedEngine.ReadLogSearch(date, search, skip, take);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Reads the log data for the date and search provided.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search)
        {
            try
            {
                return _DecoratedEngine.ReadLogSearch(date, search);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Gets the available log file dates.
        /// </summary>
        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            try
            {
                return _DecoratedEngine.GetAvailableLogFileDates();
            }
            catch (Exception ex)
            {
                // Lists, counts and configuration reads share one message about reading log
                // information, apart from the entry reads.
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Lists the log files.
        /// </summary>
        public IEnumerable<string> GetAvailableLogFiles()
        {
            try
            {
                return _DecoratedEngine.GetAvailableLogFiles();
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Gets the logging engine configuration information.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            try
            {
                return _DecoratedEngine.GetLoggingEngineConfiguration();
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Saves the logging engine configuration with the update configuration.
        /// </summary>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            try
            {
                _DecoratedEngine.SaveLoggingEngineConfiguration(configurationInformation);
                // The success entry is written only after the save returns without throwing, so a
                // failed save never logs success.
                LogMessage(SeverityType.Information, LoggingEngineResources.SaveConfigurationSuccessMessage);
            }
            catch (Exception ex)
            {
                // Failing to save logs its own error message, then rethrows so the caller still
                // sees the failure.
                LogException(ex, LoggingEngineResources.SaveConfigurationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Gets the log count for the date.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            try
            {
                return _DecoratedEngine.GetLogCount(date);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Gets the log count search for the date and search string.
        /// </summary>
        public int GetLogCountSearch(DateTime date, string search)
        {
            try
            {
                return _DecoratedEngine.GetLogCountSearch(date, search);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Gets the current log count.
        /// </summary>
        public int GetCurrentLogCount()
        {
            try
            {
                return _DecoratedEngine.GetCurrentLogCount();
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Gets the current log count search for the search string.
        /// </summary>
        public int GetCurrentLogCountSearch(string search)
        {
            try
            {
                return _DecoratedEngine.GetCurrentLogCountSearch(search);
            }
            catch (Exception ex)
            {
                LogException(ex, LoggingEngineResources.ReadLogInformationErrorMessage);

                throw;
            }
        }

        /// <summary>
        /// Downloads the log file as a stream.
        /// </summary>
        public Stream DownloadLogFile(DateTime date)
        {
            try
            {
                return _DecoratedEngine.DownloadLogFile(date);
            }
            catch (Exception ex)
            {
                // Downloads have their own error message, apart from the other reads.
                LogException(ex, LoggingEngineResources.DownloadLogFileErrorMessage);

                throw;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Logs the message.
        /// </summary>
        private void LogMessage(SeverityType logSeverity, string logMessage)
        {
            // The time is taken in UTC. Entries are marked Comprehensive, so filters may drop them
            // at lower logging levels.
            var entry = new LogEntry(DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, LogEntrySource, logSeverity, logMessage, LoggingLevel.Comprehensive);
            // The entry goes back through the same message service, so it reaches the engine's own
            // sinks and is written to the CSV file and event log.
            _MessageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(entry));
        }

        /// <summary>
        /// Logs the exception.
        /// </summary>
        private void LogException(Exception exception, string errorMessage)
        {
            // The message comes first, then the exception's ToString on a new line, which holds
            // the type, message and stack trace.
            LogMessage(SeverityType.Error, String.Format("{0}{1}{2}", errorMessage, Environment.NewLine, exception));
        }
        #endregion
    }
}
