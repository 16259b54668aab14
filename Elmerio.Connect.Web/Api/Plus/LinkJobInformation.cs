namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The last run of one synchronisation job of a link (API data contract).
    /// </summary>
    public class LinkJobInformation : ILinkJobInformation
    {
        /// <summary>
        /// Gets or sets the Started.
        /// </summary>
        public DateTime? Started { get; set; }

        /// <summary>
        /// Gets or sets the Completed.
        /// </summary>
        public DateTime? Completed { get; set; }

        /// <summary>
        /// Gets or sets the Duration.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        /// <summary>
        /// Gets or sets the Running.
        /// </summary>
        public bool Running { get; set; }

        /// <summary>
        /// Gets or sets the Errored.
        /// </summary>
        public DateTime? Errored { get; set; }

        /// <summary>
        /// Gets or sets the ErrorMessage.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the TotalCount.
        /// </summary>
        public long TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the DelayedCount.
        /// </summary>
        public long DelayedCount { get; set; }

        /// <summary>
        /// Gets or sets the DeniedCount.
        /// </summary>
        public long DeniedCount { get; set; }

        /// <summary>
        /// Gets or sets the IncompleteCount.
        /// </summary>
        public long IncompleteCount { get; set; }
    }
}
