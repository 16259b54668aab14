namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The statistics of a connector (API data contract).
    /// </summary>
    public class ConnectorStatistics
    {
        /// <summary>
        /// Gets or sets the connector.
        /// </summary>
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Gets or sets the current operation.
        /// </summary>
        public ConnectorOperationStatistics CurrentOperationStatistics { get; set; }

        /// <summary>
        /// Gets or sets the last import of all entities.
        /// </summary>
        public ConnectorImportAllInformation LastImportAllRun { get; set; }

        /// <summary>
        /// Gets or sets the last import of changes.
        /// </summary>
        public ConnectorImportChangesInformation LastImportChangesRun { get; set; }

        /// <summary>
        /// Gets or sets the last save of entities.
        /// </summary>
        public ConnectorSaveEntitiesInformation LastSaveEntitiesRun { get; set; }

        /// <summary>
        /// Gets or sets the last delete of entities.
        /// </summary>
        public ConnectorDeleteEntitiesInformation LastDeleteEntitiesRun { get; set; }

        /// <summary>
        /// Gets or sets the last clear of entities.
        /// </summary>
        public ConnectorClearEntitiesInformation LastClearEntitiesRun { get; set; }

        /// <summary>
        /// Gets or sets the last change detection.
        /// </summary>
        public ChangeDetectionJobInformation LastChangeDetectionRun { get; set; }
    }
}
