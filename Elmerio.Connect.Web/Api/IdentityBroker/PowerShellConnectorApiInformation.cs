namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using global::Elmerio.IdentityBroker.Connector;

    /// <summary>
    /// Identity Broker API data contract PowerShellConnectorApiInformation, as the web clients send and receive it.
    /// </summary>
    public class PowerShellConnectorApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the share of entities an import may delete (0 to 1).</summary>
        public double DeletionThreshold { get; set; }

        /// <summary>Gets or sets a value indicating whether runs missed while blocked are queued.</summary>
        public bool QueueMissed { get; set; }

        /// <summary>Gets or sets the agents of the connector by their role.</summary>
        public Dictionary<string, Guid> Agents { get; set; }

        /// <summary>Gets or sets the scripts.</summary>
        public PowerShellConnectorExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The scripts of a PowerShell connector, one for each operation, and how it polls for changes.
    /// </summary>
    public class PowerShellConnectorExtendedInformation
    {
        /// <summary>Gets or sets the script that reads all entities.</summary>
        public string GetAllEntitiesScript { get; set; }

        /// <summary>Gets or sets the script that adds entities.</summary>
        public string AddEntitiesScript { get; set; }

        /// <summary>Gets or sets the script that updates entities.</summary>
        public string UpdateEntitiesScript { get; set; }

        /// <summary>Gets or sets the script that deletes entities.</summary>
        public string DeleteEntitiesScript { get; set; }

        /// <summary>Gets or sets the script that deletes all entities.</summary>
        public string DeleteAllEntitiesScript { get; set; }

        /// <summary>Gets or sets the script that generates the schema.</summary>
        public string SchemaGenerationScript { get; set; }

        /// <summary>Gets or sets how changes are polled.</summary>
        public PowerShellConnectorPollingType PollingType { get; set; }

        /// <summary>Gets or sets the script that reads changed entities.</summary>
        public string PollEntityChangesScript { get; set; }

        /// <summary>Gets or sets the script that reads entities by key.</summary>
        public string GetEntitiesScript { get; set; }

        /// <summary>Gets or sets the script that reads the keys of changed entities.</summary>
        public string PollIdChangesScript { get; set; }

        /// <summary>Gets or sets the script that changes a password.</summary>
        public string ChangePasswordScript { get; set; }
    }
}
