// Stand-in for System.DirectoryServices.Protocols.DirectoryRequest: a request an LdapConnection sends.
namespace System.DirectoryServices.Protocols
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// A request to the server, with the controls sent along with it.
    /// </summary>
    public abstract class DirectoryRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryRequest"/> class with no controls.
        /// </summary>
        protected DirectoryRequest()
        {
            Controls = new Collection<DirectoryControl>();
        }

        /// <summary>
        /// Gets the controls of the request.
        /// </summary>
        public Collection<DirectoryControl> Controls { get; private set; }
    }
}
