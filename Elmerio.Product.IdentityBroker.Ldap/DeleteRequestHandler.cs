/*
 * Handles an LDAP delete request in fixed stages on one HandleRequestCoreRequest, which carries
 * the Response, Adapter and Entity between them. First-pass validation checks the DN and target
 * adapter. The second pass checks that the entity exists. ApplyTransformation then sets a Success
 * response. Each stage returns early once an earlier one has stored a Response, so the first
 * failure is what the client gets. Only when the response code is still zero is the entity deleted
 * through the adapter that owns the DN. An adapter failure replaces the Success response with an
 * Other result, and the DN's cache entry is then cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using AdapterEngineExtentions = Elmerio.Product.IdentityBroker.RequestHandlers.Handlers.RequestHandlerAdapterEngineExtentions;
using CollectionsExtentions = ZenmeDor.EnumerableExtensions;
using Framework = ZenmeDor;
using LDAPMessages = Elmerio.Product.IdentityBroker.LDAPEngineResources;
using Rfc2251 = Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class DeleteRequestHandler
        : LDAPBulkRequestHandlerBase
    {
        #region Methods
        #region Constructors
        /// <summary>
        /// The validator is given BuildDelResponse so its failures come back as delete responses,
        /// and it shares the same entity cache this handler clears after deleting.
        /// </summary>
        public DeleteRequestHandler(
            IAdapterEngine adapterEngine,
			IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache
        )
            : base(adapterEngine)
        {
            _EntityCache = entityCache;
            _Validator = new RequestHandlerValidator<IRfcDelRequest, IRfcDelResponse>(adapterEngine, this.BuildDelResponse, entityCache);
        }
        #endregion

        #region Methods
        #region IRequestHandler implementations

		public async override Task
			<IEnumerable<IRfcLdapMessage>> 
			HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var request = (Rfc2251.RfcDelRequest)message.GetRequest();
            var opReports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport>();

            var handleRequestCoreRequest = new HandleRequestCoreRequest(request);
            // The order matters: each later stage reads the Response, Adapter and Entity that
            // earlier stages stored on the core request.
            FirstPassValidation(handleRequestCoreRequest, opReports);
            SecondPassValidation(handleRequestCoreRequest, opReports);
            ApplyTransformation(handleRequestCoreRequest, opReports);

            // A nonzero result means some stage stored an error response, so the client gets that
            // response and the adapter is never called.
            if (handleRequestCoreRequest.Response.GetResultCode().IntValue() != 0)
                return LDAPRequestHandler.Package((Asn1Sequence)(Rfc2251.RfcDelResponse)handleRequestCoreRequest.Response, message.MessageId);

            // The adapter is looked up again from the request DN. The entity found during
            // validation is cast to reach its EntityId for the delete call.
            var saveKeyedResultsReport = await AdapterEngine.AdapterByDn(request.RequestDN)
                                                            .Adapter.DeleteEntityAsync(((IKnownEntityBase<AdapterEntityValueCollectionKey, IAdapterEntity>)handleRequestCoreRequest.Entity).EntityId);
            // On failure, the Success response set in ApplyTransformation is replaced with an
            // Other result whose message is built from the resource text and the first failure's
            // exception.
            if (saveKeyedResultsReport.Failures.Any())
            {
                var exception = saveKeyedResultsReport.Failures.Single().Value;
                var sdErrorMsg = string.Format(LDAPMessages.LdapServerInternalError, 4, exception);
                handleRequestCoreRequest.Response = BuildDelResponse(
                                            Rfc2251.RfcLDAPResultCode.Other,
                                            string.Empty,
                                            sdErrorMsg
                                            );
            }
            // Stores null under the deleted DN in the shared cache, after both a successful and a
            // failed delete.
            _EntityCache[request.RequestDN] = null;
            
            return LDAPRequestHandler.Package((Asn1Sequence)(Rfc2251.RfcDelResponse)handleRequestCoreRequest.Response, message.MessageId);
        }

        /// <summary>
        /// This handler exposes no reports: it always returns false with a null dictionary.
        /// </summary>
        public override bool TryRetrieveHandlerReport(
            out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports
        )
        {
            handlerReports = null;
            return false;
        }
        #endregion

        /// <summary>
        /// Runs the base first-pass routine with two checks: that the request DN is valid and that
        /// a target adapter exists for it.
        /// </summary>
        public override IDistinguishedName FirstPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
        {
            return InnerFirstPassValidation(request, opReports, _Validator.ValidateRequestDN, _Validator.ValidateTargetAdapter);
        }

        public override void SecondPassValidation(
            IHandleRequestCoreRequest request,
            IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports,
			bool isPrepop = false
        )
        {
            // An earlier failure already decided the response, so no further checks run.
            if (request.Response != null) return;

            _Validator.ValidateEntityExists(request, isPrepop: isPrepop);


            if (request.Response == null) 
				return;

	        // Reached only when ValidateEntityExists has stored a response. A missing adapter is
	        // reported under Guid.Empty instead of an adapter Id.
	        opReports.UpdateAdapterReport(request.Adapter == null ? Guid.Empty : ((IAdapterConfiguration) request.Adapter.Configuration).Id, RequestHandlerAdapterReportStatistics.ConfirmedDelete);
        }

        public override void ApplyTransformation(
            IHandleRequestCoreRequest request,
            IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports
        )
        { 
            if (request.Response != null) return;

			// The Deleted statistic and the Success response are recorded before HandleRequest
			// performs the actual delete, which may still overwrite the response.
			opReports.UpdateAdapterReport(((IAdapterConfiguration) request.Adapter.Configuration).Id, RequestHandlerAdapterReportStatistics.Deleted);

            request.Response = BuildDelResponse(Rfc2251.RfcLDAPResultCode.Success, String.Empty, LDAPMessages.ObjectDeletionSuccessful);
        }

        /// <summary>
        /// Uses an empty matched DN and puts the exception's message in the diagnostic text.
        /// </summary>
        public override Elmerio.Product.IdentityBroker.Rfc2251.RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            return new Rfc2251.RfcDelResponse(
                        Rfc2251.RfcLDAPResultCode.InsufficientAccessRights,
                        (Rfc2251.RfcLdapDN)string.Empty,
                        (Rfc2251.RfcLdapString)exception.Message
                    );
        }
        #endregion

        /// <summary>
        /// Shared by the handler and its validator; dn becomes the matched DN and message the
        /// diagnostic text of the delete response.
        /// </summary>
        private IRfcDelResponse BuildDelResponse(Rfc2251.RfcLDAPResultCode code, string dn, string message)
        {

            return new Rfc2251.RfcDelResponse(code, (Rfc2251.RfcLdapDN)dn, (Rfc2251.RfcLdapString)message);
        }
        #endregion

        #region Fields
	    private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
	    private readonly RequestHandlerValidator<IRfcDelRequest, IRfcDelResponse> _Validator;
        #endregion
    }
}
