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

        /// <summary>
        /// Gets or sets a value indicating whether the timing is enabled.
        /// </summary>
        public bool TimingState { get; set; }

        /// <summary>
        /// Gets or sets the days of the week the schedule does not run.
        /// </summary>
        public System.Collections.Generic.List<System.DayOfWeek> DayExclusions { get; set; }

        /// <summary>
        /// Gets or sets the times of day the schedule does not run.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DailyExclusionTimingInformation> DailyExclusions { get; set; }

        /// <summary>
        /// Gets or sets the dates the schedule does not run.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DateRange> DatesExclusions { get; set; }
    }
}
