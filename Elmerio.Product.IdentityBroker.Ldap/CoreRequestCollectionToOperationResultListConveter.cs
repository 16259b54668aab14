/*
 * Keeps only the core requests that have a response with a non-zero result code, and adds one
 * bulk-update operation result per request. Requests with no response or with code zero are
 * dropped, so a batch that is all zero gives an empty list.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor;
    using RequestHandlers;

    public class CoreRequestCollectionToOperationResultListConveter :
        ICoreRequestCollectionToOperationResultListConverter
    {
        public IRfcBulkUpdateResponseOperationResultList Transform(
            IEnumerable<IHandleRequestCoreRequest> coreRequests)
        {
            var list = new RfcBulkUpdateResponseOperationResultList();
            Visitor.Visit(
                coreRequests.Where(request => request.Response != null && request.Response.GetResultCode().IntValue() != 0),
                request => list.Add(new RfcBulkUpdateResponseOperationResult(request)));
            return list;
        }
    }
}
