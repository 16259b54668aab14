namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor.Api;

    /// <summary>
    /// Identity Broker API data contract ODataGatewayApiInformation, as the web clients send and receive it.
    /// </summary>
    public class ODataGatewayApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets the OData settings.</summary>
        public ODataGatewayExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The settings of an OData gateway.
    /// </summary>
    public class ODataGatewayExtendedInformation
    {
        /// <summary>Gets or sets the address it listens on.</summary>
        public string Address { get; set; }

        /// <summary>Gets or sets how its clients authenticate.</summary>
        public ElmerioAuthenticationType AuthenticationType { get; set; }

        /// <summary>Gets or sets the tenant of the authentication.</summary>
        public string Tenant { get; set; }

        /// <summary>Gets or sets the audience of the authentication.</summary>
        public string Audience { get; set; }
    }
}
