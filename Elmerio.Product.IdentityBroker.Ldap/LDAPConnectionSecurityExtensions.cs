using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides security extensions for <see cref="ILDAPConnection"/> instances.
    /// </summary>
    public static class LDAPConnectionSecurityExtensions
    {
        /// <summary>
        /// Only TLS 1.2 is offered during the server handshake; clients limited to older protocols
        /// fail in AuthenticateAsServer.
        /// </summary>
        private const SslProtocols ServerEnabledSslProtocols = SslProtocols.Tls12;

        /// <summary>
        /// Performs the TLS handshake on behalf of the server.
        /// </summary>
        /// <param name="connection">
        /// The connection for which to handle TLS.
        /// </param>
        /// <param name="message">
        /// The LDAP message which requested TLS from the server.
        /// </param>
        /// <param name="securityEngine">
        /// The security engine to use for TLS certificate authentication.
        /// </param>
        public static void TLSHandshake(
            this ILDAPConnection connection,
            IRfcLdapMessage message,
            ISecurityEngine securityEngine)
        {
            // cast to know type
            var concreteConnection = (LDAPConnection)connection;

            // With no server certificate configured, StartTLS is refused with UnwillingToPerform
            // and the connection stays in plain text.
            if (securityEngine.Certificate == null)
            {
                var operationError = new RfcLdapMessage(
                    new RfcExtendedResponse(
                        new RfcLdapResult(RfcLDAPResultCode.UnwillingToPerform, string.Empty, string.Empty, null),
                        new RfcLdapOID("1.3.6.1.4.1.1466.20037"),
                        new Asn1OctetString(string.Empty)),
                    message.MessageId);

                // The refusal echoes the request's message id so the client can match it to its
                // StartTLS request.
                concreteConnection.PostResponse(operationError);
                return;
            }

            // The success response must be sent over the plain stream before the handshake starts,
            // because the client waits for it before beginning TLS.
            var response = new RfcLdapMessage(
                new RfcExtendedResponse(
                    new RfcLdapResult(RfcLDAPResultCode.Success, string.Empty, string.Empty, null),
                    new RfcLdapOID("1.3.6.1.4.1.1466.20037"),
                    new Asn1OctetString(string.Empty)),
                message.MessageId);

            concreteConnection.PostResponse(response);

            // perform TLS handshake on server
            var tlsStream = new SslStream(concreteConnection.Stream);
            // Client certificates are not requested and revocation is not checked; a failed
            // handshake throws and leaves the plain stream in place.
            tlsStream.AuthenticateAsServer(securityEngine.Certificate, false, ServerEnabledSslProtocols, false);

            // wrap in ChunkedStream, this is important on Windows as plain block sizes of the SslStream are too small.
            concreteConnection.Stream = new ChunkedStream(tlsStream, 16343, 16343);
        }
    }
}
