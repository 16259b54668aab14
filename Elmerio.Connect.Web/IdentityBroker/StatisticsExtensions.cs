namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Conversions of the statistics the service reports.
    /// </summary>
    public static class StatisticsExtensions
    {
        /// <summary>
        /// Converts a duration in ticks to a time span; null stays null (no run yet).
        /// </summary>
        public static TimeSpan? TicksToTimeSpan(this long? ticks)
        {
            return ticks.HasValue ? TimeSpan.FromTicks(ticks.Value) : (TimeSpan?)null;
        }
    }
}
