namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A timing that runs on a day of the week every number of weeks (API data contract).
    /// </summary>
    public class WeeklyTimingInformation
    {
        /// <summary>
        /// Gets or sets the first day.
        /// </summary>
        public DateTime StartFrom { get; set; }

        /// <summary>
        /// Gets or sets the day of the week of the run.
        /// </summary>
        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the time of day of the run, in ticks.
        /// </summary>
        public long TimeOfDayTicks { get; set; }

        /// <summary>
        /// Gets or sets the number of weeks between runs.
        /// </summary>
        public int NumberOfWeeks { get; set; }
    }
}
