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

        /// <summary>Gets or sets the number of entities of the connector.</summary>
        public int EntityCount { get; set; }

        /// <summary>Gets or sets when the last error happened.</summary>
        public DateTime? LastError { get; set; }

        /// <summary>Gets or sets how long the run with the last error took, in ticks.</summary>
        public long? LastErrorDurationTicks { get; set; }

        /// <summary>Gets or sets the last error.</summary>
        public string LastErrorMessage { get; set; }
    }
}
