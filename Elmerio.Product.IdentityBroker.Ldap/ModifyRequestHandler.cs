/*
 * Applies an LDAP Modify request to an existing entry. It runs the same validate-then-transform
 * pipeline as the other bulk handlers, sharing one HandleRequestCoreRequest whose first Response
 * ends the pipeline. A successful result is saved through the adapter that owns the request DN.
 * Converter errors, a failure in the store's report and any exception during saving all become
 * responses with result code Other. Unlike the rename handler, the entity cache is used only by
 * the validator and is not updated here.
 */
#region Using Directives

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
using Elmerio.Product.IdentityBroker.Rfc2251;
using LDAPMessages = Elmerio.Product.IdentityBroker.LDAPEngineResources;

#endregion

namespace Elmerio.Product.IdentityBroker
{
  public class ModifyRequestHandler : LDAPBulkRequestHandlerBase
  {
    private readonly RequestHandlerValidator<IRfcModifyRequest, IRfcModifyResponse> _Validator;

    public ModifyRequestHandler(IAdapterEngine adapterEngine, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
      : base(adapterEngine)
    {
      // The cache is handed only to the validator, and BuildModifyResponse is its callback, so
      // validation failures come back as Modify responses.
      _Validator = new RequestHandlerValidator<IRfcModifyRequest, IRfcModifyResponse>(adapterEngine, BuildModifyResponse, entityCache);
    }

    #region Overrides of LDAPRequestHandler

    public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
    {
      #region Request Handling

      var request = (RfcModifyRequest)message.GetRequest();
      var reports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport>();
      var coreRequest = new HandleRequestCoreRequest(request);
      FirstPassValidation(coreRequest, reports);
      SecondPassValidation(coreRequest, reports);
      ApplyTransformation(coreRequest, reports);

      // Response is always set after ApplyTransformation; a non-zero code means a stage failed, so
      // nothing is saved.
      if (coreRequest.Response.GetResultCode().IntValue() != 0)
        return
          Package(coreRequest.Response as RfcModifyResponse, message.MessageId);

      // The try covers the adapter lookup as well as the save, so any exception there becomes an
      // Other response instead of leaving the handler.
      try
      {
        var correspondingAdapter = AdapterEngine.AdapterByDn(request.RequestDN);
        var saveReport = await correspondingAdapter.Adapter.UpdateEntityAsync(coreRequest.Entity);
        if (saveReport.Failures.Any())
        {
          // The failure value is formatted into the internal-error resource text, replacing the
          // success response that ApplyTransformation set.
          var failure = saveReport.Failures.Single().Value;
          var errorMessage = string.Format(LDAPEngineResources.LdapServerInternalError, 8, failure);
          coreRequest.Response = new RfcModifyResponse(RfcLDAPResultCode.Other, string.Empty, errorMessage, null);
        }
      }
      catch (Exception e)
      {
        coreRequest.Response = new RfcModifyResponse(RfcLDAPResultCode.Other, string.Empty, string.Format(LDAPEngineResources.LdapServerInternalError, 7, e), null);
      }

      return Package(coreRequest.Response as RfcModifyResponse, message.MessageId);

      #endregion
    }

    /// <summary>
    /// The reports collected in HandleRequest stay local to that call, so none are exposed.
    /// </summary>
    public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
    {
      handlerReports = null;
      return false;
    }

    public override RfcLdapResult InsufficientAccessResponse(Exception exception)
    {
      return new RfcModifyResponse(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message, null);
    }

    public override IDistinguishedName FirstPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
    {
      return InnerFirstPassValidation(request, opReports, _Validator.ValidateRequestDN, _Validator.ValidateTargetAdapter);
    }

    public override void SecondPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false)
    {
      if (request.Response != null)
        return;
      // Only the existence of the target entry is checked; a failure leaves a Response that stops
      // the transformation stage.
      _Validator.ValidateEntityExists(request, false, isPrepop, false);
      if (request.Response != null)
        ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter?.Configuration.Id ?? default(Guid), RequestHandlerAdapterReportStatistics.TotalFailures, 1);
    }

    public override void ApplyTransformation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
    {
      if (request.Response != null)
        return;
      var converter = new LDAPModifyRequestToEntityConverter(request.Adapter);
      if (!InnerApplyTransformation(request, converter))
      {
        ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalFailures, 1);
        return;
      }

      // Success is counted before the entity is saved, so this statistic reflects the conversion,
      // not the later store result.
      ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalSuccessful, 1);
      request.Response = BuildModifyResponse(RfcLDAPResultCode.Success, string.Empty, LDAPMessages.ObjectModSuccessful);
    }

    #endregion

    /// <summary>
    /// A converter exception becomes an Other response and a false return, which
    /// ApplyTransformation counts as a failure.
    /// </summary>
    private bool InnerApplyTransformation(IHandleRequestCoreRequest request, LDAPModifyRequestToEntityConverter converter)
    {
      try
      {
        request.Entity = converter.Transform(request.Request as IRfcModifyRequest, request.Entity);
      }
      catch (Exception ex)
      {
        request.Response = BuildModifyResponse(RfcLDAPResultCode.Other, string.Empty, string.Format(LDAPEngineResources.LdapServerInternalError, 9, ex));
        return false;
      }

      return true;
    }

    private IRfcModifyResponse BuildModifyResponse(RfcLDAPResultCode code, string dn, string message)
    {
      return new RfcModifyResponse(code, dn, message, null);
    }
  }
}
