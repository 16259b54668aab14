namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An LDAP user of the gateway (API data contract).
    /// </summary>
    public class LDAPUserRemotingConfiguration
    {
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets what the user may do over LDAP.
        /// </summary>
        public LDAPAccessLevel AccessLevel { get; set; }
    }
}
