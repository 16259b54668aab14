namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Statistics of a job run (API data contract).
    /// </summary>
    public class AdapterAddEntitiesInformation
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

        /// <summary>Gets or sets a value indicating whether the job is running.</summary>
        public bool Running { get; set; }

        /// <summary>Gets or sets the number of entities the last run handled.</summary>
        public int Count { get; set; }

        /// <summary>Gets or sets the error of the last run.</summary>
        public string ErrorMessage { get; set; }

        /// <summary>Gets or sets a value indicating whether the last run succeeded (none before the first run).</summary>
        public bool? Succeeded { get; set; }
    }
}
