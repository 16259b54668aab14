namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The description of a provisioning task factory (API data contract).
    /// </summary>
    public class ProvisioningTaskFactoryDescriptionRemotingInformation : IProvisioningTaskFactoryDescriptionInformation
    {
        /// <summary>
        /// Gets or sets the factory name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ProvisionDisplayName.
        /// </summary>
        public string ProvisionDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the ProvisionDescription.
        /// </summary>
        public string ProvisionDescription { get; set; }
    }
}
