// Stand-in for System.DirectoryServices.Protocols.DirectoryControl: an LDAP control sent with a request.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// A control attached to a <see cref="DirectoryRequest"/>.
    /// </summary>
    public abstract class DirectoryControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryControl"/> class, sent to the server.
        /// </summary>
        protected DirectoryControl()
        {
            ServerSide = true;
        }

        /// <summary>
        /// Gets or sets whether the control goes to the server; one that does not is left out of the request.
        /// </summary>
        public bool ServerSide { get; set; }

        /// <summary>
        /// The control as Novell.Directory.Ldap sends it.
        /// </summary>
        internal abstract Novell.Directory.Ldap.LdapControl ToLdapControl();
    }
}
