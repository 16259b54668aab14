/*
 * Answers an LDAP Compare request by deciding whether the target entity holds the asserted
 * attribute value. The request first passes a chain of checks on the shared validator: DN, target
 * adapter, entity existence, then attribute presence. The first failing check makes HandleRequest
 * throw a HandlerOperationFailedException that carries the failure response, wrapped with the
 * message id. Otherwise the assertion becomes an EqualityFilter run over a one-entity query, and
 * the handler replies with CompareTrue or CompareFalse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Handles LDAP Compare requests by checking an asserted attribute value against the target entity.
  /// </summary>
  public class CompareRequestHandler : LDAPRequestHandler
  {
    #region Fields

    /// <summary>
    /// Built with BuildCompareResponse so that each validation failure comes back already shaped as
    /// a Compare response.
    /// </summary>
    private readonly RequestHandlerValidator<IRfcCompareRequest, IRfcCompareResponse> _Validator;

    #endregion

    #region Constructors

    public CompareRequestHandler(IAdapterEngine adapterEngine, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
      : base(adapterEngine)
    {
      _Validator = new RequestHandlerValidator<IRfcCompareRequest, IRfcCompareResponse>(adapterEngine, BuildCompareResponse, entityCache);
    }

    #endregion

    #region LDAPRequestHandler Implementation

    public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
    {
      var request = (RfcCompareRequest)message.GetRequest();

      IAdapterEntity entity;
      IRfcCompareResponse failureResponse;

      // On success, entity is the one found by ValidateEntityExists. On failure, failureResponse
      // holds the response from the first check that failed.
      if (!CompareRequestValidation(request, out entity, out failureResponse))
        throw new HandlerOperationFailedException(((IRfcResponse)failureResponse).GetErrorMessage().StringValue(), ((RfcCompareResponse)failureResponse).WrapResult(message.MessageId));

      var requestDN = message.RequestDN;

      // If the container name maps to no adapter, GetValueOrDefault gives Guid.Empty, which is
      // then used for the schema lookup.
      Guid adapterId = AdapterEngine.AdapterRepository.GetAdapterId(requestDN.GetContainerName()).GetValueOrDefault();
      var schemaTypes = AdapterEngine.GetAdapterSchemaTypes(adapterId);

      var filter = new EqualityFilter(request.AttributeValueAssertion);

      // Putting the single entity in a queryable lets the shared filter code decide the match. A
      // non-empty result means the assertion held.
      IQueryable<IAdapterEntity> entities = new IAdapterEntity[] { entity }.AsQueryable();
      entities = filter.ApplyFilter(entities, requestDN.GetContainerName(), schemaTypes);

      var resultCode = entities.Any() ? RfcLDAPResultCode.CompareTrue : RfcLDAPResultCode.CompareFalse;

      return Task.FromResult<IEnumerable<IRfcLdapMessage>>(
        Package(new RfcCompareResponse(resultCode, (RfcLdapDN)requestDN, (RfcLdapString)string.Empty, (RfcReferral)null), message.MessageId));
    }

    /// <summary>
    /// This handler produces no reports, so it returns false and sets the output to null.
    /// </summary>
    public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
    {
      handlerReports = null;

      return false;
    }

    public override RfcLdapResult InsufficientAccessResponse(Exception exception)
    {
      // Uses an empty DN and passes the exception message back as the diagnostic text.
      return new RfcCompareResponse(RfcLDAPResultCode.InsufficientAccessRights, (RfcLdapDN)string.Empty, (RfcLdapString)exception.Message, (RfcReferral)null);
    }

    #endregion

    #region Private Methods

    private bool CompareRequestValidation(RfcCompareRequest request, out IAdapterEntity entity, out IRfcCompareResponse response)
    {
      entity = null;
      IOperationalAdapter adapter;

      // The && chain stops at the first failing check, so response describes that failure. The
      // order matters because the attribute check needs the entity found just before it. The
      // adapter output is not used here.
      return _Validator.ValidateRequestDN(request, out response)
             && _Validator.ValidateTargetAdapter(request, out adapter, out response)
             && _Validator.ValidateEntityExists(request, false, out entity, out response)
             && _Validator.ValidateEntityContainsAttirbute(request, entity, request.AttributeValueAssertion.AttributeDescription, out response);
    }

    private IRfcCompareResponse BuildCompareResponse(RfcLDAPResultCode code, string dn, string message)
    {
      return new RfcCompareResponse(code, (RfcLdapDN)dn, (RfcLdapString)message, (RfcReferral)null);
    }

    #endregion
  }
}
