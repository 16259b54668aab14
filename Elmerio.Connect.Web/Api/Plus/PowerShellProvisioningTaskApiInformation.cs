namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A PowerShell provisioning task (API data contract).
    /// </summary>
    public class PowerShellProvisioningTaskApiInformation
    {
        /// <summary>
        /// Gets or sets the Key.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the TaskName.
        /// </summary>
        public string TaskName { get; set; }

        /// <summary>
        /// Gets or sets the Enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the RunAsync.
        /// </summary>
        public bool RunAsync { get; set; }

        /// <summary>
        /// Gets or sets the RunType.
        /// </summary>
        public ProvisioningTaskRunType RunType { get; set; }

        /// <summary>
        /// Gets or sets the Retries.
        /// </summary>
        public int Retries { get; set; }

        /// <summary>
        /// Gets or sets the AbortProvisionOnFail.
        /// </summary>
        public bool AbortProvisionOnFail { get; set; }

        /// <summary>
        /// Gets or sets the PowerShell settings.
        /// </summary>
        public PowerShellProvisioningTaskExtendedInformation Extended { get; set; }
    }
}
