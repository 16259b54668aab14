namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract GatewayFactoryDetails, as the web clients send and receive it.
    /// </summary>
    public class GatewayFactoryDetails
    {
        /// <summary>Gets or sets the factory name (the gateway type).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }
    }
}
