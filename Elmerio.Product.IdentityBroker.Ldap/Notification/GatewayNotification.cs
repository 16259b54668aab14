using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates the started, completed and errored notifications of one handled request.</summary>
    public interface ILDAPEngineNotificationFactory : ZenmeDor.Notification.ITaskNotificationFactory
    {
        /// <summary>The handler's reports, attached after the responses were sent.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> HandlerReports { get; set; }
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
