using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates the started, completed and errored notifications of one handled request.</summary>
    public interface ILDAPEngineNotificationFactory
    {
        /// <summary>The handler's reports, attached after the responses were sent.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> HandlerReports { get; set; }

        /// <summary>The notification that the request started.</summary>
        INotificationMessage GetStartedMessage(Guid taskId, IElmerioBranding branding);

        /// <summary>The notification that the request completed.</summary>
        INotificationMessage GetCompletedMessage(Guid taskId, IElmerioBranding branding, TimeSpan duration);

        /// <summary>The notification that the request failed.</summary>
        INotificationMessage GetErroredMessage(Guid taskId, IElmerioBranding branding, Exception error, TimeSpan duration);
    }

    /// <summary>
    /// Sends the started notification of a task when created, then completed when disposed, unless
    /// <see cref="Errored"/> sent the errored one.
    /// </summary>
    public class TaskNotifier : IDisposable
    {
        private readonly INotificationMessageService _MessageService;
        private readonly IElmerioBranding _Branding;
        private readonly ILDAPEngineNotificationFactory _Factory;
        private readonly Guid _TaskId = Guid.NewGuid();
        private readonly Stopwatch _Stopwatch = Stopwatch.StartNew();
        private bool _Finished;

        /// <summary>Creates the notifier and sends the started notification.</summary>
        public TaskNotifier(INotificationMessageService messageService, IElmerioBranding branding, ILDAPEngineNotificationFactory factory)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (factory == null) throw new ArgumentNullException("factory");
            _MessageService = messageService;
            _Branding = branding;
            _Factory = factory;
            _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetStartedMessage(_TaskId, _Branding));
        }

        /// <summary>Sends the errored notification.</summary>
        public void Errored(Exception error)
        {
            if (_Finished) return;
            _Finished = true;
            _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetErroredMessage(_TaskId, _Branding, error, _Stopwatch.Elapsed));
        }

        /// <summary>Sends the completed notification unless the task errored.</summary>
        public void Dispose()
        {
            if (_Finished) return;
            _Finished = true;
            _MessageService.NotifyRegisteredSinksOfMessage(_Factory.GetCompletedMessage(_TaskId, _Branding, _Stopwatch.Elapsed));
        }
    }

    /// <summary>A paged search was aged by the clean-up job.</summary>
    public class PagedSearchTimeoutEvent : INotificationMessage
    {
        /// <summary>Creates the event.</summary>
        public PagedSearchTimeoutEvent(IElmerioBranding branding, IRfcRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports)
        {
            Branding = branding;
            Request = request;
            Reports = reports;
        }

        /// <summary>The branding.</summary>
        public IElmerioBranding Branding { get; private set; }
        /// <summary>The search request.</summary>
        public IRfcRequest Request { get; private set; }
        /// <summary>The search's reports.</summary>
        public IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> Reports { get; private set; }
    }

    /// <summary>The level of an alert.</summary>
    public enum AlertLevel
    {
        /// <summary>Information.</summary>
        Information,
        /// <summary>Warning.</summary>
        Warning,
        /// <summary>Error.</summary>
        Error
    }

    /// <summary>Names used in an alert's extended attributes.</summary>
    public static class AlertValues
    {
        /// <summary>The element holding the extended attributes.</summary>
        public static readonly XName ExtendedAttributesElementName = "ExtendedAttributes";

        /// <summary>The attribute holding each value.</summary>
        public static readonly XName ExtendedAttributeValueAttributeName = "value";
    }

    /// <summary>An alert shown to administrators.</summary>
    public class AlertInformation
    {
        /// <summary>Creates the alert.</summary>
        public AlertInformation(string name, AlertLevel level, XElement extendedAttributes)
        {
            Name = name;
            Level = level;
            ExtendedAttributes = extendedAttributes;
        }

        /// <summary>The name.</summary>
        public string Name { get; private set; }
        /// <summary>The level.</summary>
        public AlertLevel Level { get; private set; }
        /// <summary>The extended attributes.</summary>
        public XElement ExtendedAttributes { get; private set; }
        /// <summary>The text.</summary>
        public string Message { get; set; }
    }

    /// <summary>Creates an alert.</summary>
    public interface IAlertInformationFactory
    {
        /// <summary>Creates the alert.</summary>
        AlertInformation CreateAlertInformation();
    }

    /// <summary>The current alerts.</summary>
    public interface IAlertRepository
    {
        /// <summary>Whether an equal alert is present.</summary>
        bool Contains(AlertInformation alert, IEqualityComparer<AlertInformation> comparer);
        /// <summary>Adds an alert.</summary>
        void AddAlert(AlertInformation alert);
        /// <summary>Removes the equal alerts.</summary>
        void RemoveAlert(AlertInformation alert, IEqualityComparer<AlertInformation> comparer);
    }

    /// <summary>A notification that raises or clears alerts.</summary>
    public interface IAlertNotification
    {
        /// <summary>Raises or clears its alert.</summary>
        void EvaluateAlert(IAlertRepository alertRepository);
    }
}
