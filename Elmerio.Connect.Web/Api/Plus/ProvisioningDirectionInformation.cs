namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The provisioning flags of one direction of a link (API data contract).
    /// </summary>
    public class ProvisioningDirectionInformation
    {
        /// <summary>
        /// Gets or sets the ProvisionOnSourceCreate.
        /// </summary>
        public bool ProvisionOnSourceCreate { get; set; }

        /// <summary>
        /// Gets or sets the DeprovisionOnSourceDelete.
        /// </summary>
        public bool DeprovisionOnSourceDelete { get; set; }
    }
}
