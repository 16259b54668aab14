namespace Elmerio.Connect.Web
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents the view information to view the connections.
    /// </summary>
    public class ConnectionDetailsInformation
    {
        /// <summary>
        /// Gets the connections.
        /// </summary>
        public BasicLDAPConnectionInformation[] Connections
        {
            // The LDAP connections to display.
            get;
            set;
        }
    }
}
