namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The PowerShell settings of a provisioning task (API data contract).
    /// </summary>
    public class PowerShellProvisioningTaskExtendedInformation
    {
        /// <summary>
        /// Gets or sets the script run by the task.
        /// </summary>
        public string Script { get; set; }

        /// <summary>
        /// Gets or sets the provisioning task type (its factory name).
        /// </summary>
        public string ProvisioningTaskType { get; set; }
    }
}
