/*
 * Checks an LDAP bind request and answers it. A failed check raises
 * HandlerOperationFailedException carrying a ready-made bind response with the failing result
 * code. A bind that passes every check returns one Success response under the request's message
 * ID.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;
using System;
using Elmerio.IdentityBroker.Security;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using LDAPMessages = Elmerio.Product.IdentityBroker.LDAPEngineResources;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Accepts only an LDAP version 3 bind that uses simple authentication, and
    /// answers Success.
    /// </summary>
    public class BindRequestHandler : LDAPRequestHandler
    {
        public BindRequestHandler(IAdapterEngine adapterEngine)
            : base(adapterEngine)
        {
        }

        public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var request = (RfcBindRequest)message.GetRequest();
            // At most one of these casts yields a value, and both are null for any other
            // authentication choice.
            var saslAuthentication = request.AuthenticationChoice as RfcSASLAuthentication;
            var simpleAuthentication = request.AuthenticationChoice as RfcSimpleAuthentication;

            // A version other than 3, for example 2, fails with ProtocolError, and the version
            // number is placed in the message.
            var ldapVersion = ((Asn1Numeric)request.Version).IntValue();
            if (ldapVersion != 3)
                throw PrepareException(RfcLDAPResultCode.ProtocolError, string.Format(LDAPMessages.LDAPVersionNotSupported, ldapVersion), message.MessageId);

            // SASL is refused with AuthMethodNotSupported, and the message names the requested
            // mechanism.
            if (saslAuthentication != null)
                throw PrepareException(RfcLDAPResultCode.AuthMethodNotSupported,
                        string.Format(LDAPMessages.SASLMechanismNotSupported, saslAuthentication.Mechanism),
                        message.MessageId);

            // Any other non-simple authentication fails as well, so only a simple bind
            // reaches the Success response.
            if (simpleAuthentication == null)
                throw PrepareException(RfcLDAPResultCode.AuthMethodNotSupported, LDAPMessages.UnknownAuthenticationType, message.MessageId);

            // On success, the matched DN and the diagnostic message are both empty strings.
            var response = new RfcBindResponse(RfcLDAPResultCode.Success, string.Empty, string.Empty, null);
            return Task.FromResult(Package(response, message.MessageId));
        }

        public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            // No statistics are kept for binds, so callers get no report.
            handlerReports = null;
            return false;
        }

        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            // The exception's message becomes the diagnostic text of the refusal.
            return new RfcBindResponse(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message, null);            
        }

        private HandlerOperationFailedException PrepareException(RfcLDAPResultCode code, string responseMessage, int messageId)
        {
            // The same text goes into both the exception and the response. The response is wrapped
            // with the request's message ID so the reply matches the request, and the matched DN
            // is left null.
            RfcLdapMessage failResponse = new RfcBindResponse(code, null, responseMessage, null).WrapResult(messageId);
            return new HandlerOperationFailedException(responseMessage, failResponse);
        }
    }
}
