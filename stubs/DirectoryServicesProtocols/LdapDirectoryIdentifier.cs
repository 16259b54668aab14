// Stand-in for System.DirectoryServices.Protocols.LdapDirectoryIdentifier: the server an LdapConnection reaches.
namespace System.DirectoryServices.Protocols
{
    using System.Globalization;

    /// <summary>
    /// An LDAP server given as <c>host</c> or <c>host:port</c>.
    /// </summary>
    public class LdapDirectoryIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LdapDirectoryIdentifier"/> class.
        /// </summary>
        /// <param name="server">The server's host name or address, with an optional <c>:port</c>.</param>
        public LdapDirectoryIdentifier(string server)
        {
            if (server == null)
            {
                throw new ArgumentNullException("server");
            }

            var separator = server.LastIndexOf(':');
            int port;
            if (separator > 0 && int.TryParse(server.Substring(separator + 1), NumberStyles.None, CultureInfo.InvariantCulture, out port))
            {
                Host = server.Substring(0, separator);
                Port = port;
            }
            else
            {
                Host = server;
            }
        }

        /// <summary>
        /// Gets the server's host name or address.
        /// </summary>
        internal string Host { get; private set; }

        /// <summary>
        /// Gets the port given with the server, or 0 when none was given.
        /// </summary>
        internal int Port { get; private set; }
    }
}
