using System;
using Elmerio.Product.IdentityBroker;

namespace ZenmeDor.Notification
{
    /// <summary>
    /// Sends started, then either completed or errored, notifications for one task of a branded product.
    /// Unlike <see cref="Elmerio.Notification.TaskNotifier{T}"/> it opens no thread-bound process scope,
    /// since the agents keep it across awaits and dispose it on another thread. A failure to send a
    /// notification is logged instead of thrown, so the task's own outcome stands.
    /// </summary>
    public class TaskNotifier : IDisposable
    {
        private readonly INotificationMessageService _MessageService;
        private readonly IElmerioBranding _Branding;
        private readonly ITaskNotificationFactory _Factory;
        private readonly Guid _TaskId = Guid.NewGuid();
        private readonly Elmerio.Notification.StopWatch _StopWatch;
        private bool _Errored;

        /// <summary>Creates the notifier and sends the started notification.</summary>
        public TaskNotifier(INotificationMessageService messageService, IElmerioBranding branding, ITaskNotificationFactory factory)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (factory == null) throw new ArgumentNullException("factory");
            _MessageService = messageService;
            _Branding = branding;
            _Factory = factory;
            try
            {
                _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetStartedMessage(_Branding, _TaskId));
            }
            catch (Exception e)
            {
                RaiseLoggingErrorNotification(e, "start");
            }
            _StopWatch = new Elmerio.Notification.StopWatch();
        }

        /// <summary>The id of the task.</summary>
        public Guid TaskId
        {
            get { return _TaskId; }
        }

        /// <summary>Sends the errored notification; the completed one is then not sent.</summary>
        public void Errored(Exception error)
        {
            _Errored = true;
            try
            {
                _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetErroredMessage(_Branding, _TaskId, error, _StopWatch.GetLapTime()));
            }
            catch (Exception e)
            {
                RaiseLoggingErrorNotification(e, "error");
            }
        }

        /// <summary>Sends the completed notification unless the task errored.</summary>
        public void Dispose()
        {
            if (_Errored) return;
            try
            {
                _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetCompletedMessage(_Branding, _TaskId, _StopWatch.GetLapTime()));
            }
            catch (Exception e)
            {
                RaiseLoggingErrorNotification(e, "complete");
            }
        }

        private void RaiseLoggingErrorNotification(Exception notificationException, string notificationType)
        {
            ILogEntry log = new LogEntry(DateTime.UtcNow, "Logging", "Logging", SeverityType.Critical, string.Format("Unable to raise {2} notification:{0}{0}{1}", Environment.NewLine, notificationException, notificationType), LoggingLevel.All);
            _MessageService.NotifyRegisteredSinksOfMessage(new Elmerio.Notification.LogEntryNotification(log));
        }
    }
}
