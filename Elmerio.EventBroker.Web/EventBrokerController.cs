/*
 * Base class for the web controllers. Each instance creates its own event service client for its
 * actions to use, and any unhandled action exception is logged through
 * ApplicationWinEventLogWriter before the base handling runs.
 */
using System;
using System.Web.Mvc;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// EndpointNotFoundException maps to the ServiceUnavailable view, and other exceptions fall to
    /// the plain HandleError with its default error view.
    /// </summary>
    [HandleError(Order = 1)]
    [HandleError(ExceptionType = typeof(System.ServiceModel.EndpointNotFoundException), View = "ServiceUnavailable", Order = 2)]
    public abstract class EventBrokerController : Controller
    {
        protected const string IndexView = "Index";
        protected const string TempDataMessageName = "message";
        protected readonly IEventServiceClient EventServiceClient;

        protected EventBrokerController()
        {
            EventServiceClient = EventServiceClientInstance.Create();
        }

        protected override void OnException(ExceptionContext filterContext)
        {
            // Each exception is logged at Minimal level under the product title. A new writer is
            // opened and disposed for every entry.
            ILogEntry evroDexErrorLogEntry = new EvroDexErrorLogEntry(filterContext.Exception, EventBrokerBranding.Instance.ProductTitle, LoggingLevel.Minimal);
            LogServerError(evroDexErrorLogEntry);
            base.OnException(filterContext);
        }

        private static void LogServerError(ILogEntry logEntry)
        {
            using (ILogWriter logWriter = new ApplicationWinEventLogWriter())
            {
                logWriter.WriteLogEntry(logEntry);
            }
        }
    }
}
