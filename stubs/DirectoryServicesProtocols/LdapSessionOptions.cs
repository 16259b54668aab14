// Stand-in for System.DirectoryServices.Protocols.LdapSessionOptions: the settings an LdapConnection connects and binds with.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// The options of one <see cref="LdapConnection"/>, read when it connects and binds.
    /// </summary>
    public class LdapSessionOptions
    {
        internal LdapSessionOptions()
        {
            ProtocolVersion = 3;
        }

        /// <summary>
        /// Gets or sets the LDAP version the connection binds with (3 unless set).
        /// </summary>
        public int ProtocolVersion { get; set; }

        /// <summary>
        /// Gets or sets whether TCP keep-alives are wanted. Novell.Directory.Ldap keeps its socket to itself, so this is
        /// recorded only.
        /// </summary>
        public bool TcpKeepAlive { get; set; }

        /// <summary>
        /// Gets or sets whether the connection is made over SSL (LDAPS; port 636 when the server names no port).
        /// </summary>
        public bool SecureSocketLayer { get; set; }
    }
}
