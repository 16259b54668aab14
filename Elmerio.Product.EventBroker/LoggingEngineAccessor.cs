namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ZenmeDor;

    /// <summary>
    /// Accessor for the Logging Engine.
    /// </summary>
    public class LoggingEngineAccessor : ElmerioEngineAccessor<LoggingEnginePlugInKey, ILoggingEngine>, ILoggingEngine
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingEngineAccessor"/> class
        /// </summary>
        /// <param name="plugInsDictionary">The plug ins dictionary.</param>
        public LoggingEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
            : base(plugInsDictionary)
        { }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        protected override LoggingEnginePlugInKey Key
        {
            // The key must match the one the plug-in factory registers, or the accessor finds a
            // different engine or none.
            get { return SingletonBase<LoggingEnginePlugInKey, LoggingEnginePlugInKey>.Instance; }
        }

        #endregion

        #region ILoggingEngine implementations

        /// <summary>
        /// Reads the current log data.
        /// </summary>
        public IEnumerable<ILogEntry> ReadCurrentLog()
        {
            // Each member passes straight to the plug-in that the key resolves, adding no checks
            // or logging of its own.
            return PlugIn.ReadCurrentLog();
        }

        /// <summary>
        /// Reads the current log data with paging options (skip and take).
        /// </summary>
        public IEnumerable<ILogEntry> ReadCurrentLog(int skip, int take)
        {
            return PlugIn.ReadCurrentLog(skip, take);
        }

        /// <summary>
        /// Reads the log data for the date passed, with paging options (skip and take).
        /// </summary>
        public IEnumerable<ILogEntry> ReadLog(DateTime date, int skip, int take)
        {
            return PlugIn.ReadLog(date, skip, take);
        }

        /// <summary>
        /// Reads the log data for the date passed.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLog(DateTime date)
        {
            return PlugIn.ReadLog(date);
        }

        /// <summary>
        /// Reads the log data for the date and search provided with paging options (skip and take)
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search, int skip, int take)
        {
            return PlugIn.ReadLogSearch(date, search, skip, take);
        }

        /// <summary>
        /// Reads the log data for the date and search provided.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search)
        {
            return PlugIn.ReadLogSearch(date, search);
        }

        /// <summary>
        /// Gets the available log file dates.
        /// </summary>
        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            return PlugIn.GetAvailableLogFileDates();
        }

        /// <summary>
        /// Lists the log files.
        /// </summary>
        public IEnumerable<string> GetAvailableLogFiles()
        {
            return PlugIn.GetAvailableLogFiles();
        }

        /// <summary>
        /// Gets the logging engine configuration information.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            // The configuration is returned as the plug-in gives it; this class keeps no state of
            // its own.
            return PlugIn.GetLoggingEngineConfiguration();
        }

        /// <summary>
        /// Saves the logging engine configuration with the update configuration.
        /// </summary>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            // A save through the accessor reaches the registered plug-in, which the factory wraps
            // in the logging decorator, so saves are logged there.
            PlugIn.SaveLoggingEngineConfiguration(configurationInformation);
        }

        /// <summary>
        /// Gets the log count for the date.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            return PlugIn.GetLogCount(date);
        }

        /// <summary>
        /// Gets the log count search for the date and search string.
        /// </summary>
        public int GetLogCountSearch(DateTime date, string search)
        {
            return PlugIn.GetLogCountSearch(date, search);
        }

        /// <summary>
        /// Gets the current log count.
        /// </summary>
        public int GetCurrentLogCount()
        {
            return PlugIn.GetCurrentLogCount();
        }

        /// <summary>
        /// Gets the current log count search for the search string.
        /// </summary>
        public int GetCurrentLogCountSearch(string search)
        {
            return PlugIn.GetCurrentLogCountSearch(search);
        }

        /// <summary>
        /// Downloads the log file as a stream.
        /// </summary>
        public Stream DownloadLogFile(DateTime date)
        {
            return PlugIn.DownloadLogFile(date);
        }

        #endregion

        #region IEngineStatus Implementations

        /// <summary>
        /// Gets the state.
        /// </summary>
        public EngineState State
        {
            // State and change id are read from the plug-in each time and never cached here.
            get { return PlugIn.State; }
        }

        /// <summary>
        /// Gets the change identifier.
        /// </summary>
        public Guid ChangeId
        {
            get { return PlugIn.ChangeId; }
        }

        #endregion
    }
}
