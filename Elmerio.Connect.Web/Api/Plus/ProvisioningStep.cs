namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract ProvisioningStep, as the web clients send and receive it.
    /// </summary>
    public enum ProvisioningStep
    {
        /// <summary>PreProvisioning.</summary>
        PreProvisioning,
        /// <summary>PostProvisioning.</summary>
        PostProvisioning,
        /// <summary>Deprovisioning.</summary>
        Deprovisioning,
        /// <summary>PostDeprovisioning.</summary>
        PostDeprovisioning,
        /// <summary>Sync.</summary>
        Sync
    }
}
