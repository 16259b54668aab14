using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates the started, completed and errored notifications of one handled request.</summary>
    public interface ILDAPEngineNotificationFactory : ZenmeDor.Notification.ITaskNotificationFactory
    {
        /// <summary>The handler's reports, attached after the responses were sent.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> HandlerReports { get; set; }
    }
}
