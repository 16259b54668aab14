using System;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The Licensing Engine Loggin Decorator used to log any activities of the Licensing Engine.
    /// </summary>
    public class LicensingEngineLoggingDecorator : ILicensingEngine
    {
        private const string LogEntrySource = "Licensing Engine";
        private readonly ILicensingEngine _DecoratedEngine;
        private readonly INotificationMessageService _MessageService;

        public LicensingEngineLoggingDecorator(ILicensingEngine licensingEngine, INotificationMessageService messageService)
        {
            if (licensingEngine == null)
            {
                throw new ArgumentNullException("licensingEngine");
            }

            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            _DecoratedEngine = licensingEngine;
            _MessageService = messageService;
        }

        public EngineState State
        {
            get { return _DecoratedEngine.State; }
        }

        public Guid ChangeId
        {
            get { return _DecoratedEngine.ChangeId; }
        }

        public void Dispose()
        {
            _DecoratedEngine.Dispose();
        }

        public void Initialize()
        {
            _DecoratedEngine.Initialize();
        }

        public void Start()
        {
            _DecoratedEngine.Start();
        }

        public void Stop()
        {
            _DecoratedEngine.Stop();
        }

        public void Notify(IRefreshLicenseNotification message)
        {
            _DecoratedEngine.Notify(message);
        }

        public EventBrokerLicenseSummary LicenseSummary
        {
            get { return _DecoratedEngine.LicenseSummary; }
        }

        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            try
            {
                _DecoratedEngine.SubmitNewLicense(licenseFileStream);
                // Success is logged only after the engine call returns without throwing.
                LogMessage(SeverityType.Information, LicensingEngineResources.SubmitNewLicenseSuccessMessage);
            }
            catch (Exception exception)
            {
                // The failure is logged, and then the original exception is rethrown with its
                // stack trace intact.
                LogException(exception, LicensingEngineResources.SubmitNewLicenseErrorMessage);
                throw;
            }
        }

        /// <summary>
        /// Performs actual work related to logging messages.
        /// </summary>
        /// <remarks>
        /// This method properly tells whether a given message should be logged at a specified level.
        /// </remarks>
        /// <param name="logSeverity">The requested <see cref="SeverityType" /> for the log.</param>
        /// <param name="logMessage">The message to log.</param>
        private void LogMessage(SeverityType logSeverity, string logMessage)
        {
            // The logging level is always Info, so only the severity separates errors from
            // information.
            var logEntry = new LogEntry(
                DateTime.UtcNow,
                EventBrokerBranding.Instance.CompanyAndProductName,
                LogEntrySource,
                logSeverity,
                logMessage,
                LoggingLevel.Info);

            _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(
                new LogEntryNotification(logEntry));
        }

        /// <summary>
        /// Performs actual work related to logging exceptions.
        /// </summary>
        /// <remarks>
        /// This method properly tells whether the exception should be logged, including inner-exception levels.
        /// </remarks>
        /// <param name="exception">The message to log.</param>
        /// <param name="errorMessage">The reason why the exception occurred.</param>
        private void LogException(Exception exception, string errorMessage)
        {
            // The message is followed on a new line by the exception's full text, including any
            // inner exceptions.
            LogMessage(
                SeverityType.Error,
                string.Format(
                    "{0}{1}{2}",
                    errorMessage,
                    Environment.NewLine,
                    exception));
        }
    }
}
