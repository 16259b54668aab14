namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The current operation of a connector (API data contract).
    /// </summary>
    public class ConnectorOperationStatistics
    {
        /// <summary>
        /// Gets or sets the connector.
        /// </summary>
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Gets or sets when the statistics were taken (UTC).
        /// </summary>
        public DateTime SnapshotTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an operation runs now.
        /// </summary>
        public bool Running { get; set; }
    }
}
