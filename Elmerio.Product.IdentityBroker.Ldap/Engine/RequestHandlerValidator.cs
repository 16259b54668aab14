using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The checks the handlers run before they act: DN, target adapter, entry existence, attribute, critical controls.
    /// A failed check gives the response built by the handler's response builder.
    /// </summary>
    public class RequestHandlerValidator<TRequest, TResponse>
        where TRequest : IRfcRequest
        where TResponse : IRfcResponse
    {
        private readonly IAdapterEngine _AdapterEngine;
        private readonly Func<RfcLDAPResultCode, string, string, TResponse> _BuildResponse;
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        /// <summary>Creates the validator.</summary>
        public RequestHandlerValidator(IAdapterEngine adapterEngine, Func<RfcLDAPResultCode, string, string, TResponse> buildResponse, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
        {
            if (adapterEngine == null) throw new ArgumentNullException("adapterEngine");
            if (buildResponse == null) throw new ArgumentNullException("buildResponse");
            if (entityCache == null) throw new ArgumentNullException("entityCache");
            _AdapterEngine = adapterEngine;
            _BuildResponse = buildResponse;
            _EntityCache = entityCache;
        }

        /// <summary>
        /// The request DN must parse and lie under DC=IdentityBroker; a search may also name the root DSE,
        /// cn=schema or cn=changelog.
        /// </summary>
        public bool ValidateRequestDN(TRequest request, out TResponse response)
        {
            response = default(TResponse);
            var dn = request.RequestDN;
            if (dn == null && request is IRfcSearchRequest && string.IsNullOrWhiteSpace(((IRfcSearchRequest)request).BaseObject)) return true;
            if (request.RequestType == LogicalRequestType.Schema || request.RequestType == LogicalRequestType.Changelog) return true;
            if (dn != null && string.Equals(dn.GetRoot().ToString(), DistinguishedName.RootDN.ToString(), StringComparison.InvariantCultureIgnoreCase)) return true;
            response = _BuildResponse(RfcLDAPResultCode.InvalidDNSyntax, string.Empty, string.Format(LDAPEngineResources.InvalidDNSuppliedMessage, RequestDNText(request)));
            return false;
        }

        /// <summary>
        /// Checks the DN of one operation; gives the DN of an add so that the bulk handler can load entries first.
        /// </summary>
        public IDistinguishedName ValidateRequestDN(IHandleRequestCoreRequest request)
        {
            if (request.Response != null) return null;
            TResponse response;
            if (!ValidateRequestDN((TRequest)request.Request, out response))
            {
                request.Response = response;
                return null;
            }
            return request.Request.RequestType == LogicalRequestType.Add ? request.Request.RequestDN : null;
        }

        /// <summary>
        /// The DN's container must belong to an enabled adapter.
        /// </summary>
        public bool ValidateTargetAdapter(TRequest request, out IOperationalAdapter adapter, out TResponse response)
        {
            response = default(TResponse);
            adapter = request.RequestDN == null ? null : _AdapterEngine.AdapterByDn(request.RequestDN);
            if (adapter == null)
            {
                response = _BuildResponse(RfcLDAPResultCode.NoSuchObject, string.Empty, string.Format(LDAPEngineResources.NoSuchObjectMessage, RequestDNText(request)));
                return false;
            }
            if (!adapter.Configuration.Enabled)
            {
                response = _BuildResponse(RfcLDAPResultCode.Unavailable, string.Empty, string.Format(LDAPEngineResources.AdapterDisabedMessage, request.RequestType, adapter.Configuration.Id));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the adapter of one operation and keeps it on the request.
        /// </summary>
        public bool ValidateTargetAdapter(IHandleRequestCoreRequest request)
        {
            if (request.Response != null) return false;
            IOperationalAdapter adapter;
            TResponse response;
            var valid = ValidateTargetAdapter((TRequest)request.Request, out adapter, out response);
            request.Adapter = adapter;
            if (!valid) request.Response = response;
            return valid;
        }

        /// <summary>
        /// The entry must exist, or with <paramref name="expectAbsent"/> must not.
        /// </summary>
        public bool ValidateEntityExists(TRequest request, bool expectAbsent, out IAdapterEntity entity, out TResponse response)
        {
            response = default(TResponse);
            entity = FindEntity(request.RequestDN, false);
            if (expectAbsent && entity != null)
            {
                response = _BuildResponse(RfcLDAPResultCode.EntryAlreadyExists, string.Empty, string.Format(LDAPEngineResources.EntryAlreadyExistsMessage, RequestDNText(request)));
                return false;
            }
            if (!expectAbsent && entity == null)
            {
                response = _BuildResponse(RfcLDAPResultCode.NoSuchObject, string.Empty, string.Format(LDAPEngineResources.NoSuchObjectMessage, RequestDNText(request)));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the entry of one operation and keeps it on the request. With <paramref name="checkNewDn"/> the
        /// name a modify DN moves the entry to is checked instead; with <paramref name="isPrepop"/> an add trusts
        /// the entries the bulk handler loaded.
        /// </summary>
        public bool ValidateEntityExists(IHandleRequestCoreRequest request, bool expectAbsent = false, bool isPrepop = false, bool checkNewDn = false)
        {
            if (request.Response != null) return false;
            var dn = checkNewDn ? NewDistinguishedName(request) : request.Request.RequestDN;
            var entity = FindEntity(dn, isPrepop && expectAbsent);
            // Names match ignoring case, so a rename to another case of the entry's own DN finds the entry itself.
            if (expectAbsent && entity != null && !(checkNewDn && entity.EntityId == request.Entity.EntityId && entity.DN != dn))
            {
                var message = checkNewDn ? LDAPEngineResources.ModDNRequestDestinationTargetAlreadyExistsMessage : LDAPEngineResources.EntryAlreadyExistsMessage;
                request.Response = _BuildResponse(RfcLDAPResultCode.EntryAlreadyExists, string.Empty, string.Format(message, dn));
                return false;
            }
            if (!expectAbsent && entity == null)
            {
                request.Response = _BuildResponse(RfcLDAPResultCode.NoSuchObject, string.Empty, string.Format(LDAPEngineResources.NoSuchObjectMessage, dn));
                return false;
            }
            if (!checkNewDn && entity != null) request.Entity = entity;
            return true;
        }

        /// <summary>
        /// The entry's schema must know the attribute.
        /// </summary>
        public bool ValidateEntityContainsAttirbute(TRequest request, IAdapterEntity entity, string attribute, out TResponse response)
        {
            response = default(TResponse);
            IEntitySchemaFieldDefinition field;
            var adapter = _AdapterEngine.AdapterByDn(request.RequestDN);
            if (adapter != null && adapter.Adapter.Schema.TryGetValue(attribute, out field)) return true;
            response = _BuildResponse(RfcLDAPResultCode.UndefinedAttributeType, string.Empty, string.Format(LDAPEngineResources.NoSuchAttributeMessage, attribute));
            return false;
        }

        /// <summary>
        /// Every critical control must be supported (RFC 4511 section 4.1.11).
        /// </summary>
        public bool ValidateCriticalControls(IEnumerable<IRfcControl> controls, HashSet<ObjectIdentifier> supportedControls, out TResponse response)
        {
            response = default(TResponse);
            var unsupported = (controls ?? Enumerable.Empty<IRfcControl>())
                .FirstOrDefault(control => control.Criticality.BooleanValue() && !supportedControls.Contains(new ObjectIdentifier(control.ControlType.StringValue())));
            if (unsupported == null) return true;
            response = _BuildResponse(RfcLDAPResultCode.UnavailableCriticalExtension, string.Empty, string.Format(LDAPEngineResources.UnavailableCriticalControlMessage, unsupported.ControlType.StringValue()));
            return false;
        }

        /// <summary>
        /// The entry of a DN: with <paramref name="cacheOnly"/> from the entries the bulk handler loaded,
        /// otherwise from its adapter, which is kept in the cache.
        /// </summary>
        private IAdapterEntity FindEntity(DistinguishedName dn, bool cacheOnly)
        {
            if (dn == null) return null;
            if (cacheOnly)
            {
                CacheItem<IAdapterEntity> cached;
                return _EntityCache.TryGetValue(dn, out cached) && cached != null && cached.CachedItem != null && cached.CachedItem.DN == dn ? cached.CachedItem : null;
            }
            var adapter = _AdapterEngine.AdapterByDn(dn);
            if (adapter == null) return null;
            var entity = adapter.Adapter.GetContext().GetEntities().FirstOrDefault(item => string.Equals((string)item.DN, (string)dn, StringComparison.InvariantCultureIgnoreCase));
            if (entity != null) _EntityCache[entity.DN] = new CacheItem<IAdapterEntity>(entity);
            return entity;
        }

        private static DistinguishedName NewDistinguishedName(IHandleRequestCoreRequest request)
        {
            var modifyDN = (IRfcModifyDNRequest)request.Request;
            string newSuperior;
            var parent = modifyDN.TryGetNewSuperior(out newSuperior) ? newSuperior : request.Request.RequestDN.GetParent().ToString();
            return RfcRequestBase.TryParse(modifyDN.NewRelativeDN + "," + parent);
        }

        private static string RequestDNText(IRfcRequest request)
        {
            var baseRequest = request as RfcRequestBase;
            return baseRequest != null ? baseRequest.RequestDNString : Convert.ToString(request.RequestDN);
        }
    }
}
