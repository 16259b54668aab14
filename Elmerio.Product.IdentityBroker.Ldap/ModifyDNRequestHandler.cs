/*
 * Renames or moves an LDAP entry. The ModifyDN request goes through the base class's three-stage
 * pipeline, and the result is saved through the adapter that owns the request DN.
 * FirstPassValidation, SecondPassValidation and ApplyTransformation share one
 * HandleRequestCoreRequest, and each later stage returns at once when an earlier one has already
 * set a Response, so the first failure wins. When the pipeline ends with a success code, the
 * converted entity is saved and the shared entity cache entry moves from the old DN to the new
 * one. A request that names a new superior also registers a container for that parent on the
 * adapter's context before conversion.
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
  public class ModifyDNRequestHandler : LDAPBulkRequestHandlerBase
  {
    /// <summary>
    /// Entity cache keyed by DN and shared with the validator; this handler also rewrites it after
    /// a successful save.
    /// </summary>
    private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

    private readonly RequestHandlerValidator<IRfcModifyDNRequest, IRfcModifyDNResponse> _Validator;

    public ModifyDNRequestHandler(IAdapterEngine adapterEngine, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
      : base(adapterEngine)
    {
      _EntityCache = entityCache;
      // The validator gets BuildModifyDNResponse as its callback, so any failure it reports is
      // already a ModifyDN response.
      _Validator = new RequestHandlerValidator<IRfcModifyDNRequest, IRfcModifyDNResponse>(adapterEngine, BuildModifyDNResponse, entityCache);
    }

    #region Overrides of LDAPRequestHandler

    public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
    {
      #region Request Handling

      var request = (RfcModifyDNRequest)message.GetRequest();
      var reports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport>();
      var coreRequest = new HandleRequestCoreRequest(request);
      // The three stages must run in this order because each reads and may set
      // coreRequest.Response. By the end Response is never null, since ApplyTransformation sets
      // either a success or a failure response when no earlier stage did.
      FirstPassValidation(coreRequest, reports);
      SecondPassValidation(coreRequest, reports);
      ApplyTransformation(coreRequest, reports);

      // A non-zero result code (0 is Success) means some stage failed, so the error is returned
      // without touching the store or the cache.
      if (coreRequest.Response.GetResultCode().IntValue() != 0)
        return Package(coreRequest.Response as RfcModifyDNResponse, message.MessageId);

      var correspondingAdapter = AdapterEngine.AdapterByDn(request.RequestDN);
      var saveReport = await correspondingAdapter.Adapter.UpdateEntityAsync(coreRequest.Entity);
      if (saveReport.Failures.Any())
      {
        // The failure value is formatted into the internal-error resource text and returned with
        // result code Other, replacing the success response set by ApplyTransformation.
        var failure = saveReport.Failures.Single().Value;
        var errorMessage = string.Format(LDAPEngineResources.LdapServerInternalError, 5, failure);
        coreRequest.Response = BuildModifyDNResponse(RfcLDAPResultCode.Other, string.Empty, errorMessage);
        // The store kept the entry under its old DN, so the cache is left as it is.
        return Package(coreRequest.Response as RfcModifyDNResponse, message.MessageId);
      }
      // The updated entity is stored under its new DN and the entry under the request DN is then
      // dropped, so later lookups by the old name miss the cache.
      _EntityCache[coreRequest.Entity.DN] = new CacheItem<IAdapterEntity>(coreRequest.Entity);
      _EntityCache.Remove(request.RequestDN);
      return Package(coreRequest.Response as RfcModifyDNResponse, message.MessageId);

      #endregion
    }

    /// <summary>
    /// The reports dictionary built in HandleRequest is local to that call, so no reports are
    /// exposed here.
    /// </summary>
    public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
    {
      handlerReports = null;
      return false;
    }

    public override RfcLdapResult InsufficientAccessResponse(Exception exception)
    {
      return new RfcModifyDNResponse(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message, null);
    }

    public override IDistinguishedName FirstPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
    {
      return InnerFirstPassValidation(request, opReports, _Validator.ValidateRequestDN, _Validator.ValidateTargetAdapter);
    }

    public override void SecondPassValidation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false)
    {
      if (request.Response != null)
        return;
      // Runs the existence check twice with different flag sets; a failure from either leaves a
      // Response that stops the later stages.
      _Validator.ValidateEntityExists(request, false, isPrepop, false);
      _Validator.ValidateEntityExists(request, true, isPrepop, true);
      if (request.Response != null)
        ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter?.Configuration.Id ?? default(Guid), RequestHandlerAdapterReportStatistics.TotalFailures, 1);
    }

    public override void ApplyTransformation(IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports)
    {
      if (request.Response != null)
        return;
      // Runs before conversion, so the container for a new superior is added even if the
      // conversion below fails.
      AddContainerIfNotExists(request.Adapter, request.Request as IRfcModifyDNRequest);
      var converter = new LDAPModifyDNRequestToEntityConverter(request.Adapter);
      if (!InnerApplyTransformation(request, converter))
      {
        ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalFailures, 1);
        return;
      }

      ReportIncrementer.UpdateAdapterReport(opReports, request.Adapter.Configuration.Id, RequestHandlerAdapterReportStatistics.TotalRenamed, 1);
      request.Response = BuildModifyDNResponse(RfcLDAPResultCode.Success, string.Empty, LDAPMessages.ObjectModDNSuccessful);
    }

    #endregion

    /// <summary>
    /// Any exception from the converter becomes an Other response and a false return, which the
    /// caller counts as a failure instead of a rename.
    /// </summary>
    private bool InnerApplyTransformation(IHandleRequestCoreRequest request, LDAPModifyDNRequestToEntityConverter converter)
    {
      try
      {
        request.Entity = converter.Transform(request.Request as IRfcModifyDNRequest, request.Entity);
      }
      catch (Exception ex)
      {
        request.Response = BuildModifyDNResponse(RfcLDAPResultCode.Other, string.Empty, string.Format(LDAPEngineResources.LdapServerInternalError, 6, ex));
        return false;
      }

      return true;
    }

    private void AddContainerIfNotExists(IOperationalAdapter correspondingAdapter, IRfcModifyDNRequest request)
    {
      string newSuperiorParentDn;
      // Without a new superior the entry keeps its parent, so no container is needed.
      if (!request.TryGetNewSuperior(out newSuperiorParentDn))
        return;

      var parentDn = (DistinguishedName)newSuperiorParentDn;
      // The container gets a fresh id, current UTC times, the adapter's partition and Required set
      // to false.
      var newSuperiorContainer = new Container
      {
          ContainerId = Guid.NewGuid(),
          CreatedTime = DateTime.UtcNow,
          DN = parentDn,
          ModifiedTime = DateTime.UtcNow,
          PartitionId = correspondingAdapter.Adapter.Partition,
          Required = false
      };
      correspondingAdapter.Adapter.GetContext().AddNewContainer(newSuperiorContainer);
    }

    private IRfcModifyDNResponse BuildModifyDNResponse(RfcLDAPResultCode code, string dn, string message)
    {
      return new RfcModifyDNResponse(code, dn, message, null);
    }
  }
}
