/*
 * Shared base that sets up an LDAP connection for the OpenLDAP plug-ins. The constructor validates
 * the credentials and configures an LdapConnection for protocol version 3 with TCP keep-alive. It
 * enables SSL with a client certificate when one is given. Derived classes send requests through
 * Connection, and Dispose releases it.
 */
namespace Elmerio.Product.EventBroker {
    using System;
    using System.DirectoryServices.Protocols;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;


    /// <inheritdoc/>
    public abstract class OpenLDAPPlugInBase : OpenLDAPStoredValuesKeysBase, IDisposable {

        /// <summary>
        /// The open LDAP connection.
        /// </summary>
        protected readonly LdapConnection Connection;

        /// <inheritdoc/>
        protected OpenLDAPPlugInBase(String server, String userName, String password, AuthType authType, X509Certificate certificate, Guid operationListId) : base(operationListId) {
            if (server == null) {
                throw new ArgumentNullException("server");
            }
            // User name and password may be null only with anonymous authentication; any other
            // AuthType requires both.
            if ((userName == null) &&
                (authType != AuthType.Anonymous)) {
                    throw new ArgumentNullException("userName");
                }
            if ((password == null) &&
                (authType != AuthType.Anonymous)) {
                    throw new ArgumentNullException("password");
                }
            this.Connection = new LdapConnection(new LdapDirectoryIdentifier(server), new NetworkCredential(userName, password), authType);
            // Version 3 is needed for request controls such as the server-side sort used by the
            // change check.
            this.Connection.SessionOptions.ProtocolVersion = 3;
            this.Connection.SessionOptions.TcpKeepAlive = true;
            // SSL is turned on only together with a client certificate; without one,
            // SecureSocketLayer is left at its default.
            if (certificate != null) {
                this.Connection.ClientCertificates.Add(certificate);
                this.Connection.SessionOptions.SecureSocketLayer = true;
            }
        }

        /// <inheritdoc/>
        public void Dispose() {
            if (this.Connection != null) {
                this.Connection.Dispose();
            }
        }
    }
}
