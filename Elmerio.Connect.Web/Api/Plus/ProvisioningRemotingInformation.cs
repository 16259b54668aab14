namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The provisioning flags of a link (API data contract).
    /// </summary>
    public class ProvisioningRemotingInformation
    {
        /// <summary>
        /// Gets a configuration that provisions and deprovisions nothing.
        /// </summary>
        public static ProvisioningRemotingInformation EmptyConfiguration
        {
            get { return new ProvisioningRemotingInformation { Inbound = new ProvisioningDirectionInformation(), Outbound = new ProvisioningDirectionInformation() }; }
        }

        /// <summary>
        /// Gets or sets the adapter to locker flags.
        /// </summary>
        public ProvisioningDirectionInformation Inbound { get; set; }

        /// <summary>
        /// Gets or sets the locker to adapter flags.
        /// </summary>
        public ProvisioningDirectionInformation Outbound { get; set; }
    }
}
