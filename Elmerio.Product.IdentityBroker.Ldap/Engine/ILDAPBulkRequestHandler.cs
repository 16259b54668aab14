using System.Collections.Generic;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A handler that can also run as one operation of a bulk update.</summary>
    public interface ILDAPBulkRequestHandler : ILDAPRequestHandler
    {
        /// <summary>Checks the DN and adapter; gives the DN of an add.</summary>
        IDistinguishedName FirstPassValidation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);

        /// <summary>Checks the entries the operation needs.</summary>
        void SecondPassValidation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false);

        /// <summary>Builds the entity the operation saves.</summary>
        void ApplyTransformation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);
    }
}
