/*
 * Connects the security engine to LDAP request handling. The factory decorator wraps every bind
 * handler it creates, so a v3 simple bind is answered by AuthenticateLDAPUser, which sets the user
 * on the connection's security context; other binds reach the wrapped handler. The password modify
 * handler decodes its request, finds the entry through the adapter engine, and sets or changes the
 * password through the adapter. It then removes the entry from the shared entity cache. With no
 * identity named, it uses Thread.CurrentPrincipal's name, the same context that the bind filled
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Gives bind handlers the real authentication: a simple bind is checked by the security engine,
    /// which makes its user the connection's user.
    /// </summary>
    public class BindRequestHandlerFactorySecurityDecorator : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        private readonly ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> _DecoratedFactory;
        private readonly ISecurityEngine _SecurityEngine;

        /// <summary>Creates the decorator.</summary>
        public BindRequestHandlerFactorySecurityDecorator(ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> decoratedFactory, ISecurityEngine securityEngine)
        {
            if (decoratedFactory == null) throw new ArgumentNullException("decoratedFactory");
            if (securityEngine == null) throw new ArgumentNullException("securityEngine");
            _DecoratedFactory = decoratedFactory;
            _SecurityEngine = securityEngine;
        }

        /// <inheritdoc />
        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            // Every handler from the wrapped factory is decorated and given the adapter engine
            // from the same factory information.
            return new BindRequestHandlerSecurityDecorator(_DecoratedFactory.CreateComponent(factoryInformation), _SecurityEngine, factoryInformation.AdapterEngine);
        }

        /// <inheritdoc />
        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
        {
            // Notifications are not affected by security and are passed on unchanged.
            return _DecoratedFactory.CreateNotificationFactory(message, factoryInformation);
        }
    }

    /// <summary>
    /// Answers LDAPv3 simple binds with the security engine's verdict; other binds go to the decorated handler.
    /// </summary>
    public class BindRequestHandlerSecurityDecorator : LDAPRequestHandler
    {
        /// <summary>
        /// Only LDAPv3 simple binds are answered by the security engine.
        /// </summary>
        private const int SupportedVersion = 3;

        private readonly ILDAPRequestHandler _DecoratedHandler;
        private readonly ISecurityEngine _SecurityEngine;

        /// <summary>Creates the decorator.</summary>
        public BindRequestHandlerSecurityDecorator(ILDAPRequestHandler decoratedHandler, ISecurityEngine securityEngine, IAdapterEngine adapterEngine)
            : base(adapterEngine)
        {
            _DecoratedHandler = decoratedHandler;
            _SecurityEngine = securityEngine;
        }

        /// <inheritdoc />
        public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            // The handler expects a bind request; a message of any other kind fails at this cast.
            var request = (RfcBindRequest)message.GetRequest();
            var simple = request.AuthenticationChoice as RfcSimpleAuthentication;
            // SASL binds and other protocol versions skip the security engine entirely.
            if (simple == null || request.Version.IntValue() != SupportedVersion)
            {
                return _DecoratedHandler.HandleRequest(message, token);
            }
            // Decoding as UTF-8 matches the UTF-8 encoding that Hash applies, so the configured
            // hash compares against the same bytes the client sent.
            var password = Encoding.UTF8.GetString(simple.Password);
            // Any refusal, anonymous or named, is reported as InvalidCredentials. Both responses
            // carry an empty matched DN and an empty diagnostic message.
            var response = _SecurityEngine.AuthenticateLDAPUser(request.Name, password)
                ? new RfcBindResponse(RfcLDAPResultCode.Success, string.Empty, string.Empty)
                : new RfcBindResponse(RfcLDAPResultCode.InvalidCredentials, string.Empty, string.Empty);
            // The response carries the request's message id, so the client can pair it with its
            // bind.
            return Task.FromResult(Package(response, message.MessageId));
        }

        /// <inheritdoc />
        public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            // Reports and access-denied answers come from the wrapped handler, so decoration does
            // not change them.
            return _DecoratedHandler.TryRetrieveHandlerReport(out handlerReports);
        }

        /// <inheritdoc />
        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            return _DecoratedHandler.InsufficientAccessResponse(exception);
        }
    }

    /// <summary>
    /// The password modify extended operation (RFC 3062): sets, or with the old password changes, the
    /// password of the named entry, or of the bound user's entry when none is named.
    /// </summary>
    public class PasswordModifyExtendedRequestHandler : LDAPRequestHandler
    {
        /// <summary>
        /// Shared with other handlers and keyed by DN; the changed entry is evicted so a later read
        /// does not reuse the entity as it was before the change.
        /// </summary>
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        /// <summary>Creates the handler.</summary>
        public PasswordModifyExtendedRequestHandler(IAdapterEngine adapterEngine, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
            : base(adapterEngine)
        {
            if (entityCache == null) throw new ArgumentNullException("entityCache");
            _EntityCache = entityCache;
        }

        /// <inheritdoc />
        public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var request = (RfcExtendedRequest)message.GetRequest();
            string userIdentity = null, oldPassword = null, newPassword = null;
            // An absent or empty value leaves all three fields null. The bound user's entry is
            // then used and, since no new password is given, the request ends as
            // UnwillingToPerform.
            if (request.RequestValue != null && request.RequestValue.Length > 0)
            {
                // The value must decode to exactly one element, or Single throws. Its children are
                // the RFC 3062 fields, tagged 0 for userIdentity, 1 for oldPasswd and 2 for
                // newPasswd; other tags are ignored.
                foreach (var part in new LBERDecoder().DecodeAll(request.RequestValue).Single().Children)
                {
                    switch (part.Identifier.Tag)
                    {
                        case 0: userIdentity = part.AsString(); break;
                        case 1: oldPassword = part.AsString(); break;
                        case 2: newPassword = part.AsString(); break;
                    }
                }
            }
            // With no identity in the request, the name comes from the current principal, which
            // InitializeThread points at the connection's security context.
            var dn = RfcRequestBase.TryParse(string.IsNullOrEmpty(userIdentity) ? Thread.CurrentPrincipal.Identity.Name : userIdentity);
            var adapter = dn == null ? null : AdapterEngine.AdapterByDn(dn);
            // Looks through all of the adapter's entities for a DN that matches without regard to
            // case, so the cost grows with the size of the adapter.
            var entity = adapter == null ? null : adapter.Adapter.GetContext().GetEntities().FirstOrDefault(item => string.Equals((string)item.DN, (string)dn, StringComparison.InvariantCultureIgnoreCase));
            if (entity == null)
            {
                // The message formats userIdentity, which is null, and so prints empty, when the
                // bound user's entry was looked up.
                return Package(Result(RfcLDAPResultCode.NoSuchObject, string.Format(LDAPEngineResources.NoSuchObjectMessage, userIdentity)), message.MessageId);
            }
            // The entry is checked first, so a missing entry is reported as NoSuchObject even when
            // no new password was sent.
            if (newPassword == null)
            {
                return Package(Result(RfcLDAPResultCode.UnwillingToPerform, LDAPEngineResources.RequestNotSupportedMessage), message.MessageId);
            }
            // Without an old password the new one is set directly; with one, both are passed to
            // ChangePasswordAsync.
            if (oldPassword == null)
            {
                await adapter.Adapter.SetPasswordAsync(entity.EntityId, newPassword);
            }
            else
            {
                await adapter.Adapter.ChangePasswordAsync(entity.EntityId, oldPassword, newPassword);
            }
            // Reached only when the adapter call did not throw; on an exception the cache entry
            // stays and the exception propagates to the caller.
            _EntityCache.Remove(dn);
            return Package(Result(RfcLDAPResultCode.Success, string.Empty), message.MessageId);
        }

        /// <inheritdoc />
        public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            // This handler keeps no statistics, so it never supplies reports.
            handlerReports = null;
            return false;
        }

        /// <inheritdoc />
        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            // The exception's message goes to the client as the diagnostic text.
            return Result(RfcLDAPResultCode.InsufficientAccessRights, exception.Message);
        }

        private static RfcExtendedResponse Result(RfcLDAPResultCode code, string message)
        {
            // The result has an empty matched DN, and the extended response has no response name
            // and no value.
            return new RfcExtendedResponse(new RfcLdapResult(code, string.Empty, message), null, null);
        }
    }
}
