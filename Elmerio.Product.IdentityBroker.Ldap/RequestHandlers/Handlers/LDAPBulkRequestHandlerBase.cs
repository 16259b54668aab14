/*
 * Abstract base for bulk LDAP handlers. Subclasses supply two validation passes and a
 * transformation step, and all three share a report dictionary keyed by report key. The protected
 * helper gives subclasses a common first-pass routine. That routine combines DN and adapter
 * validation and records one operation per request that has a response.
 */
using System.Collections.Generic;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.RequestHandlers;

namespace Elmerio.Product.IdentityBroker.RequestHandlers.Handlers
{
    public abstract class LDAPBulkRequestHandlerBase : LDAPRequestHandler, ILDAPBulkRequestHandler
    {
        public abstract IDistinguishedName FirstPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);
        public abstract void SecondPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false);
        public abstract void ApplyTransformation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);

        protected LDAPBulkRequestHandlerBase(IAdapterEngine adapterEngine) : base(adapterEngine)
        {
        }

        /// <summary>
        /// Both validators always run. An adapter failure discards the DN and returns null. When
        /// the request has a response, one is added to the operation count of its adapter's report,
        /// keyed by Guid.Empty if the request has no adapter.
        /// </summary>
        protected IDistinguishedName InnerFirstPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, System.Func<IHandleRequestCoreRequest, IDistinguishedName> validateDn, System.Func<IHandleRequestCoreRequest, bool> validateAdapter)
        {
            var newDn = validateDn(request);
            if (!validateAdapter(request))
                newDn = null;

            if (request.Response != null)
            {
                opReports.UpdateAdapterReport(request.Adapter?.Configuration.Id ?? new System.Guid(), RequestHandlerAdapterReportStatistics.OperationCount, 1);
            }

            return newDn;
        }
    }
}
