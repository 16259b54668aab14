/*
 * Reports the life of one task to a notification service. Construction sends a started message and
 * opens a ProcessScope, Errored sends an errored message, and Dispose sends a completed message
 * unless Errored was called, then closes the scope. A new task id ties these messages together,
 * and a stopwatch started after the started message supplies their durations. Any failure while
 * raising these messages is caught and reported as a critical log entry notification instead of
 * being thrown.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    public class TaskNotifier<T>: IDisposable where T: ITaskNotificationFactory
    {
        private readonly T _Factory;
        private readonly INotificationMessageService _MessageService;
        private readonly ProcessScope _NotificationProcessScope;
        private readonly StopWatch _NotifierStopWatch;
        private readonly Guid _TaskId;
        private bool _Errored;

        public TaskNotifier(INotificationMessageService messageService, T factory)
        {
            // Comparing with default(T) rejects a null factory even though T is constrained only
            // to an interface.
            if (Equals(factory, default(T))) throw new ArgumentNullException("factory");
            if (messageService == null) throw new ArgumentNullException("messageService");

            _Factory = factory;

            _MessageService = messageService;
            _Errored = false;
            _TaskId = Guid.NewGuid();

            // If the started message or the scope fails, the scope field stays null and Dispose
            // later skips closing it.
            try
            {
                IStartedEvent startMessage = factory.GetStartedMessage(_TaskId);
                _MessageService.NotifyRegisteredSinksOfMessage(startMessage);

                IServiceProcessDetail detail = factory.GetServiceProcessDetail();
                _NotificationProcessScope = new ProcessScope(detail);
            }
            catch (Exception e)
            {
                RaiseLoggingErrorNotification(e, "start");
            }

            // Started after the started message and the scope, so the reported durations exclude
            // that setup.
            _NotifierStopWatch = new StopWatch();
        }

        public T Factory { get { return _Factory; } }

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Skipped after Errored, so a task never reports both a completed and an errored
                // outcome.
                if (!_Errored)
                {
                    try
                    {
                        _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetCompletedMessage(_TaskId, _NotifierStopWatch.GetLapTime()));
                    }
                    catch (Exception e)
                    {
                        RaiseLoggingErrorNotification(e, "complete");
                    }
                }
            }
            finally
            {
                // Runs in finally, so the scope is closed even if the fallback error notification
                // itself throws.
                if (_NotificationProcessScope != null)
                {
                    _NotificationProcessScope.Dispose();
                }
            }

        }

        #endregion

        public void Errored(Exception error)
        {
            try
            {
                // Set before sending, so a failed errored message still suppresses the completed
                // message.
                _Errored = true;
                _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetErroredMessage(_TaskId, error, _NotifierStopWatch.GetLapTime()));
            }
            catch (Exception e)
            {
                RaiseLoggingErrorNotification(e, "error");
            }
        }

        private void RaiseLoggingErrorNotification(Exception notificationException, string notificationType)
        {
            // Format arguments: {0} is a newline, {1} the caught exception and {2} the
            // notification kind; for example, a failed start gives "Unable to raise start
            // notification:", a blank line and then the exception.
            ILogEntry log = new LogEntry(DateTime.UtcNow, "Logging", "Logging", SeverityType.Critical, string.Format("Unable to raise {2} notification:{0}{0}{1}", Environment.NewLine, notificationException, notificationType), LoggingLevel.All);
            INotificationMessage notification = new LogEntryNotification(log);
            // This call is not guarded, so if the message service itself fails, the exception
            // reaches the caller.
            _MessageService.NotifyRegisteredSinksOfMessage(notification);
        }
    }

    /// <summary>
    /// Non-generic form for notifiers whose factory is typed only as the base factory interface.
    /// </summary>
    public class TaskNotifier : TaskNotifier<ITaskNotificationFactory>
    {
        public TaskNotifier(INotificationMessageService messageService, ITaskNotificationFactory factory):base(messageService, factory)
        {
        }

    }
}
