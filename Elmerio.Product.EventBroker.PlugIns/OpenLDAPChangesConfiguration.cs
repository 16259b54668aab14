namespace Elmerio.Product.EventBroker
{
    using System;
    using System.DirectoryServices.Protocols;

    /// <summary>
    /// Provides the configuration data used by OpenLDAP change agents.
    /// </summary>
    public class OpenLDAPChangesConfiguration
    {
        /// <summary>
        /// Gets or sets the distinguished name of the base context for the search.
        /// </summary>
        public string Dn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LDAP filter for the search.
        /// </summary>
        public string Filter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="SearchScope"/> to use when searching the LDAP store.
        /// </summary>
        public SearchScope SearchScope
        {
            // Holds a System.DirectoryServices.Protocols value; the XML adapter writes it as the
            // enum member name.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the unique identifier for the agent.
        /// </summary>
        public Guid AgentId
        {
            // The factory never sets this, so a configuration read from XML carries Guid.Empty
            // until a caller assigns it.
            get;
            set;
        }
    }
}
