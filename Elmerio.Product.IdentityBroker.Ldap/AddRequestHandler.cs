/*
 * Handles an LDAP add request in stages: validation, conversion into an adapter entity, schema and
 * DN checks, and then the owning adapter's asynchronous add. Each stage writes its outcome into
 * the shared request wrapper's Response. Later stages return at once when a Response is already
 * set, so the first failure decides the result. The converted entity goes into the shared entity
 * cache before the adapter is called. Each failure that HandleRequest catches or detects removes
 * the cache entry for the requested DN, then throws HandlerOperationFailedException carrying a
 * wrapped add response.
 */
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LDAPMessages = Elmerio.Product.IdentityBroker.LDAPEngineResources;

namespace Elmerio.Product.IdentityBroker
{
	public class AddRequestHandler : LDAPBulkRequestHandlerBase
	{
		private readonly RequestHandlerValidator<IRfcAddRequest, IRfcAddResponse> _Validator;
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

		public AddRequestHandler(IAdapterEngine adapterEngine, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
			: base(adapterEngine)
		{
			if (entityCache == null) throw new ArgumentNullException("entityCache");

			// The validator shares the entity cache and uses BuildAddResponse as its response
			// factory, so validation failures come back as add responses.
			_Validator = new RequestHandlerValidator<IRfcAddRequest, IRfcAddResponse>(adapterEngine, BuildAddResponse, entityCache);
			_EntityCache = entityCache;
		}

		public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			// The request is cast to the concrete RfcAddRequest; the wrapper carries it along with
			// the Entity, Adapter and Response that the passes fill in.
			var msg = (RfcAddRequest)message.GetRequest();

			// Collects adapter statistics from the passes; the dictionary is not returned, and
			// TryRetrieveHandlerReport reports none.
			var reports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport>();

			var requestWrapper = new HandleRequestCoreRequest(msg);

			FirstPassValidation(requestWrapper, reports);
			// Passes false for isPrepop; this pass does nothing if the first pass already set a
			// Response.
			SecondPassValidation(requestWrapper, reports, false);
			try
			{
				ApplyTransformation(requestWrapper, reports);
			}
			catch (Exception)
			{
				_EntityCache.Remove(msg.RequestDN);
				throw;
			}

			// LDAP result code 0 is Success, so any other code set by a pass becomes an exception
			// carrying that response under the request's message id.
			if (requestWrapper.Response.GetResultCode().IntValue() != 0)
			{
				_EntityCache.Remove(msg.RequestDN);
				throw new HandlerOperationFailedException(requestWrapper.Response.GetErrorMessage().StringValue(), ((RfcAddResponse)requestWrapper.Response).WrapResult(message.MessageId));
			}

			ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey> results;
			try
			{
				// The adapter is chosen by the entity's parent DN, the container the new entry
				// goes under; adding cn=a,ou=x uses whatever AdapterByDn returns for ou=x.
				var dn = requestWrapper.Entity.DN.GetParent() as DistinguishedName;
				results = await AdapterEngine.AdapterByDn(dn).Adapter.AddEntityAsync(requestWrapper.Entity);
			}
			catch (Exception ex)
			{
				// An exception from the adapter add is reported as an Other result, with the
				// exception text in the diagnostic message.
				_EntityCache.Remove(msg.RequestDN);
				var msg2 = string.Format(LDAPEngineResources.LdapServerInternalError, 1, ex);
				throw new HandlerOperationFailedException(msg2, ((RfcAddResponse)BuildAddResponse(RfcLDAPResultCode.Other, string.Empty, msg2)).WrapResult(message.MessageId));
			}

			// Failures reported by the adapter without throwing are also turned into an Other
			// result, and the cached entity is removed first.
			if (results.Failures.Any())
			{
				_EntityCache.Remove(msg.RequestDN);

				var exception = results.Failures.Single().Value;
				var msg2 = string.Format(LDAPEngineResources.LdapServerInternalError, 2, exception);
				throw new HandlerOperationFailedException(msg2, ((RfcAddResponse)BuildAddResponse(RfcLDAPResultCode.Other, string.Empty, msg2)).WrapResult(message.MessageId));
			}

			return Package((RfcAddResponse)requestWrapper.Response, message.MessageId);
		}

		/// <summary>
		/// The add handler never exposes reports: callers always get null and false.
		/// </summary>
		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
			handlerReports = null;
			return false;
		}

		public override IDistinguishedName FirstPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
		{
			return InnerFirstPassValidation(request, opReports, _Validator.ValidateRequestDN, _Validator.ValidateTargetAdapter);
		}

		public override void SecondPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false)
		{
			// The entity-existence check runs only when first-pass validation left no response.
			if (request.Response != null) return;
			_Validator.ValidateEntityExists(request, true, isPrepop, false);
			// A response set by ValidateEntityExists counts as a failed read; with no resolved
			// adapter the statistic is recorded under Guid.Empty.
			if (request.Response != null) ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter == null ? default(Guid) : request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalReadFailed, 1);
		}

		public override void ApplyTransformation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
		{
			if (request.Response != null) return;
			var converterSchema = request.Adapter.Adapter.Schema;
			var converter = new LDAPAddRequestToEntityConverter(converterSchema, request.Adapter.Configuration.Id);
			// Conversion also caches the entity under its converted DN; a conversion failure has
			// already set an Other response.
			var success = InnerApplyTransformation(request, converter);
			if (!success)
			{
				ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalReadFailed, 1);
				return;
			}
			// A field the adapter's configuration marks required must be given, or the add is refused as an
			// objectClassViolation (RFC 4511 A.2).
			var missing = request.Adapter.Adapter.GetAdapterSchemaConfiguration().FirstOrDefault(field => field.Value.Required && !request.Entity.Contains(field.Key.ValueName)).Key;
			if (missing != null)
			{
				request.Response = BuildAddResponse(RfcLDAPResultCode.ObjectClassViolation, string.Empty, string.Format(LDAPEngineResources.RequiredAttributeMissingTemplate, missing.ValueName));
				ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalReadFailed, 1);
				return;
			}
			// The DN check comes last, so only entities that converted and carry every required
			// field reach it.
			success = UpdateAndCheckEntityDn(request, request.Adapter);
			if (!success)
			{
				ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalReadFailed, 1);
				return;
			}
			// Only the path that passes every check records a successful read and a Success
			// response.
			ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalReadSucceeded, 1);
			request.Response = BuildAddResponse(RfcLDAPResultCode.Success, string.Empty, LDAPMessages.ObjectAddSuccessful);
		}

		/// <summary>
		/// Converts the add request into an adapter entity, stores it on the request and in the
		/// cache, and returns false with an Other response on any exception.
		/// </summary>
		private bool InnerApplyTransformation(IHandleRequestCoreRequest request, IValueAdapter<IAdapterEntity, IRfcAddRequest> converter)
		{
			try
			{
				var entity = converter.Transform(request.Request as IRfcAddRequest);
				request.Entity = entity;
				// Cached before the adapter add; HandleRequest removes it again if anything later
				// fails.
				_EntityCache[entity.DN] = new CacheItem<IAdapterEntity>(entity);
			}
			catch (Exception ex)
			{
				// Any converter exception is turned into an Other result with the exception text,
				// so it does not propagate.
				request.Response = BuildAddResponse(RfcLDAPResultCode.Other, string.Empty, string.Format(LDAPEngineResources.LdapServerInternalError, 3, ex));
				return false;
			}

			return true;
		}

		private bool UpdateAndCheckEntityDn(IHandleRequestCoreRequest request, IOperationalAdapter adapter)
		{
			// The entity's DN is overwritten by the one the adapter's template builds from the
			// entity's values. It must equal the requested DN, so an add whose attribute values
			// produce a different DN is refused.
			request.Entity.DN = (DistinguishedName)adapter.Adapter.DistinguishedNameTemplate.DistinguishedName(request.Entity);
			if (request.Entity.DN != request.Request.RequestDN)
			{
				request.Response = BuildAddResponse(RfcLDAPResultCode.Other, string.Empty, string.Format(LDAPEngineResources.AddRequestFailDNDoesntMatch, request.Entity.DN, request.Request.RequestDN));
				return false;
			}
			return true;
		}

		/// <summary>
		/// The exception message becomes the diagnostic text of an InsufficientAccessRights add
		/// response.
		/// </summary>
		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
		{
			return ((RfcAddResponse)BuildAddResponse(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message));
		}

		/// <summary>
		/// Every call in this class passes an empty DN, and referral is always null.
		/// </summary>
		private IRfcAddResponse BuildAddResponse(RfcLDAPResultCode code, string dn, string message)
		{
			return new RfcAddResponse(code, dn, message, referral: null);
		}
	}
}
