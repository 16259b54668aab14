namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The common configuration of a connector (API data contract).
    /// </summary>
    public class BasicConnectorInformation
    {
        /// <summary>
        /// Gets or sets the connector identifier.
        /// </summary>
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the connector type (factory name).
        /// </summary>
        public string ConnectorType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connector is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the groups of the connector.
        /// </summary>
        public List<Guid> ConnectorGroups { get; set; }

        /// <summary>
        /// Gets or sets the agents the connector uses, by role.
        /// </summary>
        public Dictionary<string, Guid> Agents { get; set; }

        /// <summary>
        /// Gets or sets the deletion threshold.
        /// </summary>
        public int DeletionThreshold { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether missed runs are queued.
        /// </summary>
        public bool QueueMissed { get; set; }

        /// <summary>
        /// Gets or sets the schema.
        /// </summary>
        public RemotingEntitySchemaConfiguration SchemaConfiguration { get; set; }
    }
}
