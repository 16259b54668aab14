namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A time of day during which a schedule does not run, on the given days (API data contract).
    /// </summary>
    public class DailyExclusionTimingInformation
    {
        /// <summary>Gets or sets the start of the excluded time of day, in ticks.</summary>
        public long StartTimeTicks { get; set; }

        /// <summary>Gets or sets the end of the excluded time of day, in ticks.</summary>
        public long EndTimeTicks { get; set; }

        /// <summary>Gets or sets the days the exclusion applies to.</summary>
        public List<DayOfWeek> Days { get; set; }
    }

    /// <summary>
    /// A range of dates (API data contract).
    /// </summary>
    public class DateRange
    {
        /// <summary>Gets or sets the first date, as the form gives it.</summary>
        public string StartDate { get; set; }

        /// <summary>Gets or sets the last date, as the form gives it.</summary>
        public string EndDate { get; set; }
    }
}
