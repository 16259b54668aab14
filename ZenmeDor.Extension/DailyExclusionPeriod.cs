namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines a period of the day on the given days of the week.
    /// </summary>
    public struct DailyExclusionPeriod
    {
        /// <summary>
        /// Days of the week the period applies to.
        /// </summary>
        public IEnumerable<DayOfWeek> DaysExclusionApplies;

        /// <summary>
        /// Time of day the period finishes.
        /// </summary>
        public TimeSpan FinishTime;

        /// <summary>
        /// Time of day the period starts.
        /// </summary>
        public TimeSpan StartTime;
    }
}
