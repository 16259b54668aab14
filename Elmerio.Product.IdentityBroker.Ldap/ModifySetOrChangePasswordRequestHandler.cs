/*
 * Handles an LDAP modify request that either resets or changes an entity's password. The
 * modifications are first reduced to a map from operation type to one UTF-8 string. From that map,
 * the code takes the current password and the new password. The DN, adapter and entity are
 * validated only after this parsing. A present current password selects ChangePasswordAsync, while
 * its absence selects SetPasswordAsync. An adapter's NotSupportedException becomes a result code
 * of Other instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2256;

namespace Elmerio.Product.IdentityBroker
{
    public class ModifySetOrChangePasswordRequestHandler : LDAPRequestHandler
    {
        /// <summary>
        /// Validator built with BuildModifyResponse, so its error responses are modify responses.
        /// </summary>
        private readonly RequestHandlerValidator<IRfcModifyRequest, IRfcModifyResponse> _Validator;

        public ModifySetOrChangePasswordRequestHandler(IAdapterEngine adapterEngine,
            IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
            : base(adapterEngine)
        {
            _Validator =
                new RequestHandlerValidator<IRfcModifyRequest, IRfcModifyResponse>(adapterEngine, BuildModifyResponse,
                    entityCache);
        }

        public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var request = (RfcModifyRequest)message.GetRequest();

            IEnumerable<IModifyRequestOperation> operations = request.GetModifications();
            // ToDictionary throws if two modifications share an operation type, and Single throws
            // unless each modification has exactly one value; both happen before any validation.
            // Example: Delete "old" plus Add "new" gives {Delete:"old", Add:"new"}.
            var operationLookup = operations.ToDictionary(op => op.GetOperation(), op => System.Text.Encoding.UTF8.GetString(op.GetValues().Single()));
            string currentPassword;
            // Delete carries the current password of a change; a reset has none, so it stays null
            // and the password is set.
            operationLookup.TryGetValue(LDAPModifyOperation.Delete, out currentPassword);

            string newPassword;
            // Add carries the new password of a change, Replace that of a reset. Both absent
            // leaves it null; it is passed to the adapter unchanged.
            if (!operationLookup.TryGetValue(LDAPModifyOperation.Add, out newPassword))
                operationLookup.TryGetValue(LDAPModifyOperation.Replace, out newPassword);

            IOperationalAdapter adapter;
            IAdapterEntity entity;
            IRfcModifyResponse response;
            // On failure, response holds the error from the first validation step that failed.
            if (!ModifyPasswordValidation(request, out entity, out adapter, out response))
            {
                throw new HandlerOperationFailedException(response.GetErrorMessage().StringValue(), response.WrapResult<RfcModifyResponse>(message.MessageId));
            }

            try
            {
                // With the map {Delete:"old", Add:"new"}, this calls ChangePasswordAsync(id,
                // "old", "new"); with only Replace "new", it calls SetPasswordAsync(id, "new").
                if (currentPassword == null)
                    await adapter.Adapter.SetPasswordAsync(entity.EntityId, newPassword);
                else
                    await
                        adapter.Adapter.ChangePasswordAsync(entity.EntityId, currentPassword,
                            newPassword);
            }
            catch (NotSupportedException)
            {
                // Unlike validation failures, this path returns a normal response carrying the
                // request DN instead of throwing.
                return Package(new RfcModifyResponse(RfcLDAPResultCode.Other,
                    request.RequestDN, LDAPEngineResources.RequestNotSupportedMessage), message.MessageId);

            }

            return Package(new RfcModifyResponse(RfcLDAPResultCode.Success,
                string.Empty, string.Empty), message.MessageId);
        }

        /// <summary>
        /// No reports are kept; handlerReports is null and false is returned.
        /// </summary>
        public override bool TryRetrieveHandlerReport(
            out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            handlerReports = null;
            return false;
        }

        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            return new RfcModifyResponse(RfcLDAPResultCode.InsufficientAccessRights,
                string.Empty,
                exception.Message);
        }

        private bool ModifyPasswordValidation(RfcModifyRequest reqeust, out IAdapterEntity entity,
            out IOperationalAdapter adapter, out IRfcModifyResponse response)
        {
            // Assigned first so both out values are defined when && short-circuits after an early
            // failure.
            entity = null;
            adapter = null;

            var result = _Validator.ValidateRequestDN(reqeust, out response)
                         && _Validator.ValidateTargetAdapter(reqeust, out adapter, out response)
                         && _Validator.ValidateEntityExists(reqeust, false, out entity, out response);
            return result;
        }

        /// <summary>
        /// Response factory given to the validator; it builds a modify response from the code, DN
        /// and message.
        /// </summary>
        private IRfcModifyResponse BuildModifyResponse(RfcLDAPResultCode code, string dn, string message)
        {
            return new RfcModifyResponse(code, dn, message);
        }
    }
}
