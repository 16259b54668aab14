// Stand-in for System.DirectoryServices.Protocols.LdapConnection, which Mono does not implement (its constructor throws
// NotImplementedException). It connects, binds and searches through Novell.Directory.Ldap, which Mono ships, so each
// call goes to the LDAP server. Novell.Directory.Ldap presents no client certificate over SSL: ClientCertificates are
// kept but not sent. Dispose ends a connection by an unbind and leaves the close to the library's reader thread, since
// Novell's Disconnect aborts that thread and races its exit.
namespace System.DirectoryServices.Protocols
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// A connection to an LDAP server that binds with the credential it was given, on its first request if not before.
    /// </summary>
    public class LdapConnection : IDisposable
    {
        private const int LdapPort = 389;
        private const int LdapsPort = 636;

        private readonly LdapDirectoryIdentifier _Identifier;
        private readonly NetworkCredential _Credential;
        private readonly AuthType _AuthType;
        private readonly Novell.Directory.Ldap.LdapConnection _Connection = new Novell.Directory.Ldap.LdapConnection();
        private bool _Bound;

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapConnection"/> class; nothing is sent until it binds.
        /// </summary>
        /// <param name="identifier">The server.</param>
        /// <param name="credential">The user name (a DN) and password of a <see cref="AuthType.Basic"/> bind.</param>
        /// <param name="authType">How the connection binds.</param>
        public LdapConnection(LdapDirectoryIdentifier identifier, NetworkCredential credential, AuthType authType)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }

            _Identifier = identifier;
            _Credential = credential;
            _AuthType = authType;
            SessionOptions = new LdapSessionOptions();
            ClientCertificates = new X509CertificateCollection();
        }

        /// <summary>
        /// Gets the options the connection connects and binds with.
        /// </summary>
        public LdapSessionOptions SessionOptions { get; private set; }

        /// <summary>
        /// Gets the client certificates of the connection.
        /// </summary>
        public X509CertificateCollection ClientCertificates { get; private set; }

        /// <summary>
        /// Connects to the server if not yet connected and binds.
        /// </summary>
        /// <exception cref="Novell.Directory.Ldap.LdapException">The server cannot be reached or refuses the bind.</exception>
        /// <exception cref="NotSupportedException">The authentication type is neither Anonymous nor Basic.</exception>
        public void Bind()
        {
            if (_AuthType != AuthType.Anonymous && _AuthType != AuthType.Basic)
            {
                throw new NotSupportedException("Novell.Directory.Ldap binds Anonymous or Basic only, not " + _AuthType + ".");
            }

            if (!_Connection.Connected)
            {
                _Connection.SecureSocketLayer = SessionOptions.SecureSocketLayer;
                _Connection.Connect(_Identifier.Host, _Identifier.Port != 0 ? _Identifier.Port : SessionOptions.SecureSocketLayer ? LdapsPort : LdapPort);
            }

            var basic = _AuthType == AuthType.Basic && _Credential != null;
            _Connection.Bind(SessionOptions.ProtocolVersion, basic ? _Credential.UserName : null, basic ? _Credential.Password : null);
            _Bound = true;
        }

        /// <summary>
        /// Sends a search, binding first if the connection has not bound yet.
        /// </summary>
        /// <param name="request">A <see cref="SearchRequest"/>.</param>
        /// <returns>A <see cref="SearchResponse"/> with the entries found. A search the server cuts at its size limit
        /// answers with the entries sent up to the limit.</returns>
        /// <exception cref="Novell.Directory.Ldap.LdapException">The server refuses the search.</exception>
        public DirectoryResponse SendRequest(DirectoryRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            var search = request as SearchRequest;
            if (search == null)
            {
                throw new NotSupportedException(request.GetType().Name);
            }

            if (!_Bound)
            {
                Bind();
            }

            var constraints = new Novell.Directory.Ldap.LdapSearchConstraints { MaxResults = search.SizeLimit };
            var controls = search.Controls.Where(control => control.ServerSide).Select(control => control.ToLdapControl()).ToArray();
            if (controls.Length > 0)
            {
                constraints.setControls(controls);
            }

            var results = _Connection.Search(search.DistinguishedName, (int)search.Scope, search.Filter, search.Attributes, false, constraints);
            var entries = new List<SearchResultEntry>();
            while (results.hasMore())
            {
                try
                {
                    entries.Add(new SearchResultEntry(results.next()));
                }
                catch (Novell.Directory.Ldap.LdapException exception) when (exception.ResultCode == Novell.Directory.Ldap.LdapException.SIZE_LIMIT_EXCEEDED)
                {
                    break;
                }
            }

            return new SearchResponse(entries);
        }

        /// <summary>
        /// Closes the connection: sends an unbind, on which the server closes the connection, and waits until the
        /// library's reader thread has seen the close and shuts the connection down.
        /// </summary>
        public void Dispose()
        {
            if (_Connection.Connected)
            {
                // Not Disconnect: it closes the stream the reader thread reads and then aborts that thread, which
                // races the thread's own exit (NullReferenceException) or aborts it in a blocked read (a crash).
                // The reader thread shuts down on its own when the server closes, and answers the unbind then.
                _Connection.SendRequest(new Novell.Directory.Ldap.LdapUnbindRequest(null), null).getResponse();
            }
        }
    }
}
