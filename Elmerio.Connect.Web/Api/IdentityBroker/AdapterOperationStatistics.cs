namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The current operation of an adapter (API data contract).
    /// </summary>
    public class AdapterOperationStatistics
    {
        /// <summary>
        /// Gets or sets the adapter.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets when the statistics were taken (UTC).
        /// </summary>
        public DateTime SnapshotTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an operation runs now.
        /// </summary>
        public bool Running { get; set; }

        /// <summary>
        /// Gets or sets the number of changes waiting to be read.
        /// </summary>
        public long PendingChanges { get; set; }
    }
}
