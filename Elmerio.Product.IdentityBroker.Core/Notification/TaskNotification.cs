using System;
using Elmerio.Product.IdentityBroker;

namespace ZenmeDor.Notification
{
    /// <summary>Sent when a branded task starts.</summary>
    public interface IStartedEvent : Elmerio.Notification.IStartedEvent
    {
    }

    /// <summary>Sent when a branded task finishes normally.</summary>
    public interface ICompletedEvent : Elmerio.Notification.ITaskCompletedEvent
    {
    }

    /// <summary>Sent when a branded task fails.</summary>
    public interface IErroredEvent : Elmerio.Notification.IErroredEvent, Elmerio.Notification.ITaskEvent
    {
    }

    /// <summary>Describes a process running in a service while a task runs.</summary>
    public interface IServiceProcessDetail : Elmerio.Notification.IServiceProcessDetail
    {
    }

    /// <summary>Describes a process running in a service while a task runs.</summary>
    [Serializable]
    public class ServiceProcessDetail : Elmerio.Notification.ServiceProcessDetail, IServiceProcessDetail
    {
    }

    /// <summary>Creates the notifications a <see cref="TaskNotifier"/> sends for one task of a branded product.</summary>
    public interface ITaskNotificationFactory
    {
        /// <summary>Creates the message sent when the task starts.</summary>
        IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId);

        /// <summary>Creates the message sent when the task finishes normally.</summary>
        ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration);

        /// <summary>Creates the message sent when the task fails.</summary>
        IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration);

        /// <summary>Creates the detail of the process listed while the task runs.</summary>
        IServiceProcessDetail GetServiceProcessDetail();
    }

    /// <summary>
    /// Base of the events of a branded task: the task event of <see cref="Elmerio.Notification.TaskEvent"/>
    /// that also carries the product's branding, with information severity and standard level unless overridden.
    /// </summary>
    [Serializable]
    public abstract class TaskEvent : Elmerio.Notification.TaskEvent
    {
        /// <summary>Creates the event.</summary>
        protected TaskEvent(IElmerioBranding branding, Guid taskId)
            : base(taskId)
        {
            Branding = branding;
        }

        /// <summary>The branding of the product the task runs in.</summary>
        public IElmerioBranding Branding { get; private set; }

        /// <inheritdoc />
        protected override SeverityType GetLogEntrySeverity()
        {
            return SeverityType.Information;
        }

        /// <inheritdoc />
        protected override string GetLogEntryModule()
        {
            return Branding == null ? string.Empty : Branding.CompanyAndProductName;
        }

        /// <inheritdoc />
        protected override LoggingLevel GetLogEntryLevel()
        {
            return LoggingLevel.Standard;
        }
    }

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
