namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Statistics of a job run (API data contract).
    /// </summary>
    public class AdapterImportAllInformation
    {
        /// <summary>
        /// Gets or sets when the last run started (UTC).
        /// </summary>
        public DateTime? Started { get; set; }

        /// <summary>
        /// Gets or sets when the last run completed (UTC).
        /// </summary>
        public DateTime? Completed { get; set; }

        /// <summary>
        /// Gets or sets the duration of the last run in ticks.
        /// </summary>
        public long? DurationTicks { get; set; }

        /// <summary>
        /// Gets or sets when the last run failed, if it did.
        /// </summary>
        public DateTime? Errored { get; set; }
    }
}
