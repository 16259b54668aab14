namespace ZenmeDor.Web
{
    /// <summary>
    /// The base occurrence a schedule form creates.
    /// </summary>
    public enum BaseOccurrenceOptions
    {
        /// <summary>Once, at a date and time.</summary>
        OnceOff,

        /// <summary>Every time span, from a date and time.</summary>
        TimeSpanSchedule,

        /// <summary>Every number of days at a time, from a date.</summary>
        DailyAtTimeFromDate,

        /// <summary>Every number of weeks on a day at a time, from a date.</summary>
        WeeklyOnDayAtTimeFromDate,

        /// <summary>Same as <see cref="TimeSpanSchedule"/> (the name the Identity Broker pages use).</summary>
        RecurringTimespan = TimeSpanSchedule
    }
}
