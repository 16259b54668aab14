namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract LdapGatewayApiInformation, as the web clients send and receive it.
    /// </summary>
    public class LdapGatewayApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets the LDAP settings.</summary>
        public LdapGatewayExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The settings of an LDAP gateway.
    /// </summary>
    public class LdapGatewayExtendedInformation
    {
        /// <summary>Gets or sets the address it listens on.</summary>
        public string Address { get; set; }

        /// <summary>Gets or sets the port it listens on.</summary>
        public int PortNumber { get; set; }

        /// <summary>Gets or sets the most operations it runs at once.</summary>
        public int MaxOperations { get; set; }
    }
}
