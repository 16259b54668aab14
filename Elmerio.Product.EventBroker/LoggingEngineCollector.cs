namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ZenmeDor;

    /// <summary>
    /// Logging Engine Collector
    /// </summary>
    public class LoggingEngineCollector : ILoggingEngineCollector
    {
        #region Fields

        private readonly ILoggingEngine _LoggingEngine;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingEngineCollector"/> class.
        /// </summary>
        /// <param name="loggingEngine">The logging engine.</param>
        /// <exception cref="System.ArgumentNullException">
        ///loggingEngine
        /// </exception>
        public LoggingEngineCollector(ILoggingEngine loggingEngine)
        {
            // Checked here so a null engine fails at construction, not on the first call.
            if (loggingEngine == null)
            {
                throw new ArgumentNullException("loggingEngine");
            }

            _LoggingEngine = loggingEngine;
        }

        #endregion

        #region ILoggingEngineCollector Implementations

        /// <summary>
        /// Gets the logging engine.
        /// </summary>
        public ILoggingEngine LoggingEngine
        {
            get { return _LoggingEngine; }
        }

        #endregion

        #region ILoggingEngine Implementations

        /// <summary>
        /// Gets the log count for the date.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            return _LoggingEngine.GetLogCount(date);
        }

        /// <summary>
        /// Gets the current log count.
        /// </summary>
        public int GetCurrentLogCount()
        {
            return _LoggingEngine.GetCurrentLogCount();
        }

        /// <summary>
        /// Gets the log count search for the date and search string.
        /// </summary>
        public int GetLogSearchCount(DateTime date, string search)
        {
            // The engine method names put Count before Search; the names here are in the other
            // order but do the same calls.
            return _LoggingEngine.GetLogCountSearch(date, search);
        }

        /// <summary>
        /// Gets the current log count search for the search string.
        /// </summary>
        public int GetCurrentLogSearchCount(string search)
        {
            return _LoggingEngine.GetCurrentLogCountSearch(search);
        }

        /// <summary>
        /// Reads the log data for the date and search provided with paging options (skip and take)
        /// </summary>
        public Stream ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            // The read methods hand back a stream of entries rather than the sequence, so callers
            // can read results as a stream.
            return ReadLogAction(() => _LoggingEngine.ReadLogSearch(date, search, skip, take));
        }

        /// <summary>
        /// Reads the log data for the date and search provided.
        /// </summary>
        public Stream ReadLogSearch(DateTime date, string search)
        {
            return ReadLogAction(() => _LoggingEngine.ReadLogSearch(date, search));
        }


        /// <summary>
        /// Reads the log data for the date passed, with paging options (skip and take).
        /// </summary>
        public Stream ReadLogSkipTake(DateTime date, int skip, int take)
        {
            return ReadLogAction(() => _LoggingEngine.ReadLog(date, skip, take));
        }

        /// <summary>
        /// Reads the log data for the date passed.
        /// </summary>
        public Stream ReadLog(DateTime date)
        {
            return ReadLogAction(() => _LoggingEngine.ReadLog(date));
        }

        /// <summary>
        /// Gets the available log file dates.
        /// </summary>
        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            // Dates and configuration pass through unchanged; only log entry reads are made into
            // streams.
            return _LoggingEngine.GetAvailableLogFileDates();
        }

        /// <summary>
        /// Gets the logging engine configuration information.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            return _LoggingEngine.GetLoggingEngineConfiguration();
        }
        
        /// <summary>
        /// Saves the logging engine configuration with the update configuration.
        /// </summary>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            _LoggingEngine.SaveLoggingEngineConfiguration(configurationInformation);
        }

        /// <summary>
        /// Downloads the log file.
        /// </summary>
        public Stream DownloadLogFile(DateTime date)
        {
            // Downloads already come back as a stream from the engine, so they skip ReadLogAction.
            return _LoggingEngine.DownloadLogFile(date);
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Runs the logging action and returns its log entries as a stream.
        /// </summary>
        private static Stream ReadLogAction(Func<IEnumerable<ILogEntry>> loggingAction)
        {
            // Entries are given as ILogEntry and streamed as LogEntry. The call is made here, so
            // an exception from the engine comes out of this method before any stream exists.
            return new EnumerableStreamWriter<ILogEntry, LogEntry>(loggingAction());
        }


        #endregion
    }
}
