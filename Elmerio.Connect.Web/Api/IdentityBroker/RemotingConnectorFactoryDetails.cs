namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract RemotingConnectorFactoryDetails, as the web clients send and receive it.
    /// </summary>
    public class RemotingConnectorFactoryDetails
    {

        /// <summary>Gets or sets the factory name (the connector type).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
    }
}
