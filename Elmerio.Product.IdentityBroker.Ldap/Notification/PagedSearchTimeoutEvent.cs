using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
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
}
