namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;
    using ZenmeDor;
    using Elmerio.Notification;

    /// <summary>
    /// Logging engine class.
    /// </summary>
    public class LoggingEngine : ILoggingEngine
    {
        #region Fields

        /// <summary>
        /// Log files go in this folder under the executing directory, so moving it changes where
        /// every read, count and download looks.
        /// </summary>
        private const string LogDirectory = "Logs";
        /// <summary>
        /// Used only when the root element has no filePrefix attribute.
        /// </summary>
        private const string DefaultFilePrefix = "ElmerioLog";

        private readonly XName _FilePrefixAttributeName = "filePrefix";
        private readonly XName _LogDaysKeepAttributeName = "logDaysKeep";
        private readonly XName _LogWriterElementName = "LogWriter";

        private readonly IConfigurationChangedExecutor _ConfigurationChangedExecutor;
        private readonly IConfigurationEngine _ConfigurationEngine;
        /// <summary>
        /// One mutex guards the configuration and the change id, so readers never see a
        /// configuration half way through being replaced.
        /// </summary>
        private readonly Mutex _ConfigurationMutex;
        private readonly FileSystemInfo _ExecutingDirectory;
        private readonly INotificationMessageService _MessageService;

        /// <summary>
        /// Set from the stored configuration at load, then replaced with a new Guid after each
        /// saved change.
        /// </summary>
        private Guid _ChangeId;
        private CsvLogReaderWriter _CsvLogReaderWriter;
        private ILogWriter _LogWriter;
        private LogWriterSink _LogWriterSink;
        private LogWriterSink _CsvLogWriterSink;
        private XDocument _LoggingConfigurationDocument;
        private LoggingEngineConfigurationInformation _LoggingEngineConfiguration;
        private EngineState _State;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingEngine"/> class, using the specified <paramref name="messageService"/>, <paramref name="executingDirectory"/> and <paramref name="configurationEngine"/>.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// messageService
        /// or
        /// executingDirectory
        /// or
        /// configurationEngine
        /// </exception>
        public LoggingEngine(INotificationMessageService messageService, FileSystemInfo executingDirectory, IConfigurationEngine configurationEngine)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (executingDirectory == null)
            {
                throw new ArgumentNullException("executingDirectory");
            }

            if (configurationEngine == null)
            {
                throw new ArgumentNullException("configurationEngine");
            }

            _MessageService = messageService;
            _ExecutingDirectory = executingDirectory;
            _ConfigurationEngine = configurationEngine;
            _ConfigurationMutex = new Mutex();

            _ConfigurationChangedExecutor = new LoggingEngineConfigurationChangedExecutor(_MessageService);

            // The engine begins stopped; only Start and Stop change the state, and neither affects
            // writing or reading logs.
            _State = EngineState.Stopped;

            // Loading here subscribes both sinks, so log entries are written as soon as the engine
            // is built, before Initialize or Start is called.
            LoadConfiguration();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Called to start this instance.
        /// </summary>
        public void Start()
        {
            _State = EngineState.Started;
        }

        /// <summary>
        /// Called to stop this instance.
        /// </summary>
        public void Stop()
        {
            _State = EngineState.Stopped;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Each part is checked for null, because a failure part way through loading can leave
            // later fields unset.
            if (_LogWriter != null)
            {
                _LogWriter.Dispose();
            }

            if (_CsvLogReaderWriter != null)
            {
                _CsvLogReaderWriter.Dispose();
            }

            if (_LogWriterSink != null)
            {
                // Unsubscribing both sinks stops the message service from sending entries to
                // writers that have just been disposed.
                _MessageService.Unsubscribe(_LogWriterSink);
            }

            if (_CsvLogWriterSink != null)
            {
                _MessageService.Unsubscribe(_CsvLogWriterSink);
            }
        }

        /// <summary>
        /// Gets the log count search for the date and search string.
        /// </summary>
        public int GetLogCountSearch(DateTime date, string search)
        {
            return _CsvLogReaderWriter.FileLogCountSearch(date, search);
        }

        /// <summary>
        /// Gets the current log count.
        /// </summary>
        public int GetCurrentLogCount()
        {
            return _CsvLogReaderWriter.LogCount();
        }

        /// <summary>
        /// Gets the current log count search for the search string.
        /// </summary>
        public int GetCurrentLogCountSearch(string search)
        {
            return _CsvLogReaderWriter.LogCountSearch(search);
        }

        /// <summary>
        /// Downloads the log file as a stream.
        /// </summary>
        public Stream DownloadLogFile(DateTime date)
        {
            return _CsvLogReaderWriter.DownloadLogFile(date);
        }

        /// <summary>
        /// Gets the log count for the date.
        /// </summary>
        public int GetLogCount(DateTime date)
        {
            return _CsvLogReaderWriter.FileLogCount(date);
        }

        /// <summary>
        /// Reads the current log data.
        /// </summary>
        public IEnumerable<ILogEntry> ReadCurrentLog()
        {
            return _CsvLogReaderWriter.ReadLog();
        }

        /// <summary>
        /// Reads The Current Log Entries, Doing The Skip And Take On The Disk Processor
        /// </summary>
        public IEnumerable<ILogEntry> ReadCurrentLog(int skip, int take)
        {
            return _CsvLogReaderWriter.ReadLog(skip, take);
        }

        /// <summary>
        /// Reads the log data for the date passed, with paging options (skip and take).
        /// </summary>
        public IEnumerable<ILogEntry> ReadLog(DateTime date, int skip, int take)
        {
            return _CsvLogReaderWriter.ReadLog(date, skip, take);
        }

        /// <summary>
        /// Reads the log data for the date passed.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLog(DateTime date)
        {
            return _CsvLogReaderWriter.ReadLog(date);
        }

        /// <summary>
        /// Reads the log data for the date and search provided with paging options (skip and take)
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search, int skip, int take)
        {
            return _CsvLogReaderWriter.ReadLogSearch(date, search, skip, take);
        }

        /// <summary>
        /// Reads the log data for the date and search provided.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search)
        {
            return _CsvLogReaderWriter.ReadLogSearch(date, search);
        }

        /// <summary>
        /// Gets the available log file dates.
        /// </summary>
        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            return _CsvLogReaderWriter.GetAvailableLogFileDates();
        }

        /// <summary>
        /// Lists the log files.
        /// </summary>
        public IEnumerable<string> GetAvailableLogFiles()
        {
            // Full paths are returned so callers do not need to know the log directory.
            return _CsvLogReaderWriter.GetAvailableLogFiles().Select(item => item.FullName);
        }

        /// <summary>
        /// Gets the logging engine configuration information.
        /// </summary>
        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            LoggingEngineConfigurationInformation configurationInformation = null;

            // The read is taken under the mutex so it never sees a configuration that a save is
            // replacing at the same moment.
            _ConfigurationMutex.WaitOnMutex(() => configurationInformation = _LoggingEngineConfiguration);

            return configurationInformation;
        }

        /// <summary>
        /// Saves the logging engine configuration with the update configuration.
        /// </summary>
        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            // The new object replaces the held configuration, and the CSV writer's prefix and
            // retention are changed to match; the changes apply to later writes and reads.
            ConfigurationChanged
            (
                () =>
                {
                    _LoggingEngineConfiguration = configurationInformation;
                    _CsvLogReaderWriter.FilePrefix = configurationInformation.BuiltinLogsFilePrefix;
                    _CsvLogReaderWriter.LogDaysKeep = configurationInformation.DaysKeepBuiltinLogs;
                }
            );
        }

        #endregion

        #region IEngineStatus Implementations

        /// <summary>
        /// Gets the engine state.
        /// </summary>
        public EngineState State
        {
            get { return _State; }
        }

        /// <summary>
        /// Gets the change identifier.
        /// </summary>
        public Guid ChangeId
        {
            get { return _ChangeId; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        private void LoadConfiguration()
        {
            // The configuration is looked up by the singleton plug-in key, the same key the
            // changed executor sends under.
            _LoggingConfigurationDocument = _ConfigurationEngine.RetrieveConfiguration(SingletonBase<LoggingEnginePlugInKey, LoggingEnginePlugInKey>.Instance);

            var rootElement = _LoggingConfigurationDocument.Root;
            
            // A document with no root cannot give a prefix or retention, so construction fails
            // rather than run with settings it cannot save.
            if (rootElement == null)
            {
                throw new ElmerioConfigurationException(LoggingEngineResources.NoRootXMLElementError);
            }

            _ChangeId = rootElement.AttributeChangeId();

            // A missing prefix falls back to the default, so with no attribute the files are named
            // from DefaultFilePrefix.
            var filePrefix = rootElement.AttributeValue(_FilePrefixAttributeName, DefaultFilePrefix);
            var logDaysKeep = rootElement.AttributeIntegerValue(_LogDaysKeepAttributeName);

            // The settings are kept as one object so that GenerateEngineConfiguration can write
            // them back into the same document.
            _LoggingEngineConfiguration = new LoggingEngineConfigurationInformation(logDaysKeep, filePrefix);

            var logWriterInfo = rootElement.Element(_LogWriterElementName);
            var logPath = Path.Combine(_ExecutingDirectory.FullName, LogDirectory);

            // The CSV writer is created first because its sink below needs it, and the engine
            // reads logs through it as well.
            _CsvLogReaderWriter = new CsvLogReaderWriter(new DirectoryInfo(logPath), filePrefix, logDaysKeep);

            ILogEntryFilterFactory filterFactory = new LogEntryFilterGenerator();
            ILogWriterFactory logWriterFactory = new WindowsLogWriterGenerator(filterFactory);
            // The Windows event log writer is built from the LogWriter element, using filters from
            // the filter factory.
            _LogWriter = logWriterFactory.CreateComponent(logWriterInfo);

            _LogWriterSink = new LogWriterSink(_LogWriter);
            _CsvLogWriterSink = new LogWriterSink(_CsvLogReaderWriter);

            // Every message then goes to both the event log writer and the CSV file writer.
            _MessageService.Subscribe(_LogWriterSink);
            _MessageService.Subscribe(_CsvLogWriterSink);
        }

        /// <summary>
        /// Configurations the changed.
        /// </summary>
        private void ConfigurationChanged(Action action)
        {
            // The action and the new change id are done together under the mutex, so a reader
            // never sees a new configuration paired with the old id.
            _ConfigurationMutex.WaitOnMutex
            (
                () =>
                {
                    //Perform the action.
                    action();

                    //Set New ChangeId
                    _ChangeId = Guid.NewGuid();
                }
            );

            // The XML is built and sent after the mutex is released, so sending does not hold up
            // readers of the configuration.
            var updatedConfig = GenerateEngineConfiguration();
            _ConfigurationChangedExecutor.Send(updatedConfig);
        }

        /// <summary>
        /// Generates the engine configuration.
        /// </summary>
        private XDocument GenerateEngineConfiguration()
        {
            // The loaded document is changed in place, so attributes not managed here are kept
            // when it is saved.
            var rootElement = _LoggingConfigurationDocument.Root;

            if (rootElement == null)
            {
                throw new ElmerioConfigurationException(LoggingEngineResources.NoRootXMLElementError);
            }

            // Only the prefix and retention attributes are rewritten; the LogWriter element is
            // sent back as it was loaded.
            rootElement.SetAttributeValue(_FilePrefixAttributeName, _LoggingEngineConfiguration.BuiltinLogsFilePrefix);
            rootElement.SetAttributeValue(_LogDaysKeepAttributeName, _LoggingEngineConfiguration.DaysKeepBuiltinLogs);

            return _LoggingConfigurationDocument;
        }
        #endregion
    }
}
