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
    }
}
