/*
 * Wraps another configuration engine and forwards every call to it. The retrieve, store and backup
 * calls catch any exception, publish a high-severity diagnostic log entry through the message
 * service, and then rethrow. Lifecycle, Notify and property calls pass straight through without
 * logging. State and ChangeId are read from the wrapped engine on each access.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using ZenmeDor;
    using Elmerio.Notification;

    /// <summary>
    /// A decorator for <see cref="IConfigurationEngine"/> that logs all messages and
    /// exceptions raised by the decorated instance.
    /// </summary>
    public class ConfigurationEngineLoggingDecorator
        : IConfigurationEngine
    {
        /// <summary>
        /// Source name stamped on every log entry this decorator publishes.
        /// </summary>
        private const string LogEntrySource = "Configuration Engine";

        private readonly IConfigurationEngine _DecoratedEngine;

        /// <summary>
        /// Used only to publish log entries. The wrapped engine gets its own service through its
        /// constructor.
        /// </summary>
        private readonly INotificationMessageService _MessageService;

        /// <summary>
        /// Both arguments are required. A null throws before any field is set.
        /// </summary>
        public ConfigurationEngineLoggingDecorator(IConfigurationEngine configurationEngine, INotificationMessageService messageService)
        {
            if (ReferenceEquals(configurationEngine, null))
                throw new ArgumentNullException("configurationEngine");

            if (ReferenceEquals(messageService, null))
                throw new ArgumentNullException("messageService");

            _DecoratedEngine = configurationEngine;
            _MessageService = messageService;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Disposing the decorator disposes the wrapped engine as well.
            _DecoratedEngine.Dispose();
        }

        /// <inheritdoc />
        public void Initialize()
        {
            _DecoratedEngine.Initialize();
        }

        /// <inheritdoc />
        public void Start()
        {
            _DecoratedEngine.Start();
        }

        /// <inheritdoc />
        public void Stop()
        {
            _DecoratedEngine.Stop();
        }

        /// <inheritdoc />
        public void Notify(IConfigurationChanged message)
        {
            // Not logged here. The base engine subscribes itself to the message service, so
            // broadcast change messages reach it directly and its Notify calls its own
            // StoreConfiguration, bypassing this decorator.
            _DecoratedEngine.Notify(message);
        }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine)
        {
            try
            {
                return _DecoratedEngine.RetrieveConfiguration(engine);
            }
            catch (Exception exception)
            {
                LogException(exception, ConfigurationEngineResources.RetrieveConfigurationErrorMessage);
                // A bare throw keeps the original exception and stack trace for the caller after
                // logging.
                throw;
            }
        }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile)
        {
            try
            {
                // Forwards the overload that takes an explicit configuration file.
                return _DecoratedEngine.RetrieveConfiguration(engine, configurationFile);
            }
            catch (Exception exception)
            {
                LogException(exception, ConfigurationEngineResources.RetrieveConfigurationErrorMessage);
                throw;
            }
        }

        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, XDocument defaultConfiguration)
        {
            try
            {
                // Failures are logged with the same retrieve message as the other overloads.
                return _DecoratedEngine.RetrieveConfiguration(engine, defaultConfiguration);
            }
            catch (Exception exception)
            {
                LogException(exception, ConfigurationEngineResources.RetrieveConfigurationErrorMessage);
                throw;
            }
        }

        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile, XDocument defaultConfiguration)
        {
            try
            {
                return _DecoratedEngine.RetrieveConfiguration(engine, configurationFile, defaultConfiguration);
            }
            catch (Exception exception)
            {
                LogException(exception, ConfigurationEngineResources.RetrieveConfigurationErrorMessage);
                throw;
            }
        }

        public void StoreConfiguration(IElmerioEnginePlugInKey engine, XDocument newConfiguration)
        {
            try
            {
                // Logged with the store message. Validation errors from the wrapped engine, such
                // as a null argument, are logged too.
                _DecoratedEngine.StoreConfiguration(engine, newConfiguration);
            }
            catch (Exception exception)
            {
                LogException(exception, ConfigurationEngineResources.StoreConfigurationErrorMessage);
                throw;
            }
        }
        public void BackupConfiguration()
        {
            try
            {
                // Backup failures are logged with their own message before being rethrown.
                _DecoratedEngine.BackupConfiguration();
            }
            catch (Exception exception)
            {
                LogException(exception, ConfigurationEngineResources.BackupConfigurationErrorMessage);
                throw;
            }
        }

        public void Notify(IBackupConfigurationNotificationMessage message)
        {
            // Not logged. The wrapped engine's own Notify runs the backup on itself.
            _DecoratedEngine.Notify(message);
        }

        public EngineState State
        {
            get { return _DecoratedEngine.State; }
        }

        public Guid ChangeId
        {
            get { return _DecoratedEngine.ChangeId; }
        }

        /// <summary>
        ///   Writes a message to the logging facility.
        /// </summary>
        /// <param name="logSeverity">The severity to log the message with.</param>
        /// <param name="logMessage">The message to log.</param>
        private void LogMessage(SeverityType logSeverity, string logMessage)
        {
            // The entry carries the UTC time, the branding name, the fixed source, the given
            // severity and message, and the Diagnostic logging level.
            ILogEntry logEntry = new LogEntry
            (
                DateTime.UtcNow,
                EventBrokerBranding.Instance.CompanyAndProductName,
                LogEntrySource,     // Source.
                logSeverity,
                logMessage,
                LoggingLevel.Diagnostic
            );

            // Publishes the entry to every sink registered for log entry notifications.
            _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(logEntry));
        }

        private void LogException(Exception exception, string errorMessage)
        {
            // The text is the error message, a newline, then the exception's ToString, which
            // includes its type, message and stack trace.
            LogMessage
            (
                SeverityType.High,
                string.Format("{0}{1}{2}", errorMessage, Environment.NewLine, exception)
            );
        }
    }
}
