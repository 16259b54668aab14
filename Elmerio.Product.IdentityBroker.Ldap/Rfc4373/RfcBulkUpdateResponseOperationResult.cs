/*
 * Builds one OperationResult element of an LBURP update response from a handled request. It holds
 * the request's position in the bulk request, then a nested sequence of result code, matched DN
 * and error message.
 */
using System;
using Elmerio.Product.IdentityBroker.RequestHandlers;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>OperationResult ::= SEQUENCE { operationNumber INTEGER, ldapResult LDAPResult }.</summary>
    public class RfcBulkUpdateResponseOperationResult : Asn1Sequence
    {
        /// <summary>Creates the result of one operation.</summary>
        public RfcBulkUpdateResponseOperationResult(IHandleRequestCoreRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            // BulkPosition becomes operationNumber, which tells the client which operation this
            // result belongs to.
            Add(new Asn1Integer(request.BulkPosition));
            var result = new Asn1Sequence();
            // The order inside the nested sequence follows LDAPResult: result code, then matched
            // DN, then error message.
            result.Add(new Asn1Enumerated(request.Response.GetResultCode().IntValue()));
            result.Add(request.Response.GetMatchedDN());
            result.Add(request.Response.GetErrorMessage());
            Add(result);
        }
    }
}
