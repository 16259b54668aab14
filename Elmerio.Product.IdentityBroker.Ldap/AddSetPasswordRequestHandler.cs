/*
 * Handles an LDAP add request by setting the password of an entity that must already exist, rather
 * than creating a new entry. The request passes three validation steps: DN, target adapter and
 * entity existence. Its single "userpassword" value is then decoded as UTF-8 and passed to the
 * adapter's SetPasswordAsync. Validation failures and a missing password surface as
 * HandlerOperationFailedException, which carries an add response wrapped with the incoming message
 * id. Success returns a packaged add response with result code Success.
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
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using Elmerio.Product.IdentityBroker.Rfc2256;
using LDAPMessages = Elmerio.Product.IdentityBroker.LDAPEngineResources;

namespace Elmerio.Product.IdentityBroker
{
    public class AddSetPasswordRequestHandler : LDAPRequestHandler
    {
        /// <summary>
        /// Shared validator, built with BuildAddSetPasswordResponse so every error it produces is
        /// an add response rather than another response type.
        /// </summary>
        private readonly RequestHandlerValidator<IRfcAddRequest, IRfcAddResponse> _Validator;

        public AddSetPasswordRequestHandler(IAdapterEngine adapterEngine,
            IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
            : base(adapterEngine)
        {
            _Validator =
                new RequestHandlerValidator<IRfcAddRequest, IRfcAddResponse>(adapterEngine, BuildAddSetPasswordResponse,
                    entityCache);
        }

        public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var request = (RfcAddRequest)message.GetRequest();

            IOperationalAdapter adapter;
            IAdapterEntity entity;
            IRfcAddResponse errorResponse;
            // On failure, errorResponse holds the response from whichever validation step stopped
            // the chain.
            if (!AddSetPasswordRequestValidation(request, out adapter, out entity, out errorResponse))
            {
                throw new HandlerOperationFailedException(errorResponse.GetErrorMessage().StringValue(), errorResponse.WrapResult<RfcAddResponse>(message.MessageId));

            }

            IEnumerable<byte[]> pwd;
            if (!request.AttributesDictionary.TryGetValue("userpassword",
                out pwd))
            {
                throw new HandlerOperationFailedException(
                    string.Format(LDAPEngineResources.RequiredAttributeMissingTemplate,
                        "userpassword"),
                    errorResponse.WrapResult<RfcAddResponse>(message.MessageId));
            }

            // Single throws if the attribute holds zero values or more than one, so exactly one
            // password value is accepted; the bytes are read as UTF-8 text.
            var passwordText = System.Text.Encoding.UTF8.GetString(pwd.Single());

            // The adapter is looked up again from the request DN here; the entity id comes from
            // the validation step above.
            await this.AdapterEngine.AdapterByDn(request.RequestDN).Adapter.SetPasswordAsync(entity.EntityId, passwordText);
            return Package(new RfcAddResponse(RfcLDAPResultCode.Success, string.Empty,
                LDAPMessages.ObjectAddSuccessful), message.MessageId);

        }

        /// <summary>
        /// This handler produces no reports, so the out value is null and the caller is told there
        /// is nothing to read.
        /// </summary>
        public override bool TryRetrieveHandlerReport(
            out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            handlerReports = null;
            return false;
        }

        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            return new RfcAddResponse(RfcLDAPResultCode.InsufficientAccessRights,
                string.Empty,
                exception.Message);
        }

        /// <summary>
        /// Runs the three checks in order, stopping at the first failure; errorResponse is the
        /// response of the last check that ran.
        /// </summary>
        private bool AddSetPasswordRequestValidation(RfcAddRequest addRequest, out IOperationalAdapter adapter, out IAdapterEntity entity,
            out IRfcAddResponse errorResponse)
        {
            // These locals start as null so that adapter and entity are still assigned when &&
            // skips the later checks, for example when the DN check fails.
            IOperationalAdapter localAdapter = null;
            IAdapterEntity localEntity = null;


            var result = _Validator.ValidateRequestDN(addRequest, out errorResponse)
                         && _Validator.ValidateTargetAdapter(addRequest, out localAdapter, out errorResponse)
                         && _Validator.ValidateEntityExists(addRequest, false, out localEntity, out errorResponse);

            adapter = localAdapter;
            entity = localEntity;

            return result;
        }

        /// <summary>
        /// Passed to the validator as its response factory, keeping the code, DN and message
        /// exactly as given.
        /// </summary>
        private IRfcAddResponse BuildAddSetPasswordResponse(RfcLDAPResultCode code, string dn, string message)
        {
            return new RfcAddResponse(code, dn, message);
        }
    }
}
