namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A schedule timing: one kind of occurrence with its expiry (API data contract).
    /// </summary>
    public class ScheduleTimingInformation
    {
        /// <summary>
        /// Gets or sets the timing identifier.
        /// </summary>
        public Guid TimingId { get; set; }

        /// <summary>
        /// Gets or sets the once-off run, if the timing is one.
        /// </summary>
        public RunOnceTimingInformation RunOnceTiming { get; set; }

        /// <summary>
        /// Gets or sets the recurring time span, if the timing is one.
        /// </summary>
        public RecurringTimespanTimingInformation RecurringTimespanTiming { get; set; }

        /// <summary>
        /// Gets or sets the daily run, if the timing is one.
        /// </summary>
        public DailyTimingInformation DailyTiming { get; set; }

        /// <summary>
        /// Gets or sets the weekly run, if the timing is one.
        /// </summary>
        public WeeklyTimingInformation WeeklyTiming { get; set; }

        /// <summary>
        /// Gets or sets when the timing stops running, if it does.
        /// </summary>
        public DateTime? Expiry { get; set; }
    }
}
