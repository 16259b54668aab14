using System.Collections.Generic;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Compares exclusion periods by their duration
    /// </summary>
    internal class ExclusionPeriodComparer : IComparer<DailyExclusionPeriod>
    {
        /// <summary>
        /// Compares the durations of two exclusion periods.
        /// </summary>
        /// <param name="x">The first period.</param>
        /// <param name="y">The second period.</param>
        /// <returns>The comparison of the two durations.</returns>
        public int Compare(DailyExclusionPeriod x, DailyExclusionPeriod y)
        {
            // Orders periods by length, FinishTime minus StartTime; a finish earlier than the
            // start gives a negative span and sorts first.
            return (x.FinishTime - x.StartTime).CompareTo(y.FinishTime - y.StartTime);
        }
    }
}
