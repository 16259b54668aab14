namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The common configuration of a gateway (API data contract).
    /// </summary>
    public class BasicGatewayInformation
    {
        /// <summary>
        /// Gets or sets the gateway identifier.
        /// </summary>
        public Guid GatewayId { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the gateway type (factory name).
        /// </summary>
        public string Type { get; set; }
    }
}
