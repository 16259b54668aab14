namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A timing that runs at a time of day every number of days (API data contract).
    /// </summary>
    public class DailyTimingInformation
    {
        /// <summary>
        /// Gets or sets the first day.
        /// </summary>
        public DateTime StartFrom { get; set; }

        /// <summary>
        /// Gets or sets the time of day of the run, in ticks.
        /// </summary>
        public long TimeOfDayTicks { get; set; }

        /// <summary>
        /// Gets or sets the number of days between runs.
        /// </summary>
        public int NumberOfDays { get; set; }
    }
}
