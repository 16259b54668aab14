/*
 * Wraps an alert engine and forwards every member to it unchanged, adding error logging around
 * CurrentAlerts only. When that getter throws, the exception becomes an error-severity log entry.
 * The entry is published through the message service to log-entry sinks, and the exception is then
 * rethrown so callers still see the failure.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    public class AlertEngineLoggingDecorator : IAlertEngine
    {
        private const String LogEntrySource = "Alert Engine";

        private readonly IAlertEngine _DecoratedEngine;

        private readonly INotificationMessageService _MessageService;

        public AlertEngineLoggingDecorator(IAlertEngine decoratedEngine,
                                           INotificationMessageService messageService)
        {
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

        #region IAlertEngine Members

        public EngineState State { get { return _DecoratedEngine.State; } }

        public Guid ChangeId { get { return _DecoratedEngine.ChangeId; } }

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

        #endregion

        #region INotificationSink<IAlertNotification> Members

        public void Notify(IAlertNotification message)
        {
            // Forwards to the wrapped engine, but that engine subscribes itself, so notifications
            // delivered by the message service do not pass through here.
            _DecoratedEngine.Notify(message);
        }

        #endregion

        #region IEngineStatus Members

        public IEnumerable<AlertInformation> CurrentAlerts
        {
            get
            {
                try
                {
                    // Only exceptions thrown while fetching the sequence are caught here, because
                    // enumerating it happens later, outside this try.
                    return _DecoratedEngine.CurrentAlerts;
                }
                catch (Exception exception)
                {
                    LogException(exception, AlertEngineResources.GetCurrentAlertsErrorMessage);
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }

        #endregion

        private void LogMessage(SeverityType logSeverity, String logMessage)
        {
            // The entry is time-stamped in UTC and tagged with the product name and the fixed
            // source. It carries LoggingLevel.Debug whatever its severity.
            var logEntry = new LogEntry(DateTime.UtcNow,
                                        EventBrokerBranding.Instance.CompanyAndProductName,
                                        LogEntrySource,
                                        logSeverity,
                                        logMessage,
                                        LoggingLevel.Debug);
            _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(logEntry));
        }

        private void LogException(Exception exception, String errorMessage)
        {
            // The text is the caller's message, a line break, then the exception's full ToString
            // output with its type, message and stack trace.
            LogMessage(SeverityType.Error, String.Format("{0}{1}{2}", errorMessage, Environment.NewLine, exception));
        }
    }

}
