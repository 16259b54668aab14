namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The statistics of a link (API data contract).
    /// </summary>
    public class LinkStatistics
    {
        /// <summary>
        /// Gets or sets the link.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the number of incoming changes waiting.
        /// </summary>
        public long PendingIncomingSyncChangesCount { get; set; }

        /// <summary>
        /// Gets or sets the number of outgoing changes waiting.
        /// </summary>
        public long PendingOutgoingSyncChangesCount { get; set; }
    }
}
