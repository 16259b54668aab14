namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A timing that runs every fixed time span (API data contract).
    /// </summary>
    public class RecurringTimespanTimingInformation
    {
        /// <summary>
        /// Gets or sets when the first run happens.
        /// </summary>
        public DateTime StartFrom { get; set; }

        /// <summary>
        /// Gets or sets the time between runs, in ticks.
        /// </summary>
        public long IncrementTicks { get; set; }
    }
}
