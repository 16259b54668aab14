namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A schedule form: one base occurrence, its exclusions and its expiry. Used by the link
    /// synchronisation schedules and the connector schedules.
    /// </summary>
    public partial class CreateScheduleViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateScheduleViewInformation"/> class with every part empty.
        /// </summary>
        public CreateScheduleViewInformation()
        {
            OnceOffViewInformation = new OnceOffViewInformation();
            RecurringTimeSpanViewInformation = new RecurringTimeSpanViewInformation();
            DailyAtTimeFromDateViewInformation = new DailyAtTimeFromDateViewInformation();
            WeeklyOnDayAtTimeFromDateViewInformation = new WeeklyOnDayAtTimeFromDateViewInformation();
            DayExclusionViewInformation = new DayExclusionViewInformation();
            ExpiryTimingViewInformation = new ExpiryTimingViewInformation();
            EachDailyExclusionViewInformation = new List<DailyExclusionViewInformation>();
            EachDatesExclusionViewInformation = new List<DatesExclusionViewInformation>();
            HiddenDailyTimings = new int[0];
            HiddenDatesTimings = new int[0];
            TimingState = true;
        }

        /// <summary>Gets or sets the timing identifier.</summary>
        public Guid TimingId { get; set; }

        /// <summary>Gets or sets a value indicating whether an existing timing is edited.</summary>
        public bool EditMode { get; set; }

        /// <summary>Gets or sets a value indicating whether the timing is enabled.</summary>
        public bool TimingState { get; set; }

        /// <summary>Gets or sets the chosen base occurrence.</summary>
        public BaseOccurrenceOptions BaseOccurrenceType { get; set; }

        /// <summary>Gets or sets the once-off part.</summary>
        public OnceOffViewInformation OnceOffViewInformation { get; set; }

        /// <summary>Gets or sets the recurring time span part.</summary>
        public RecurringTimeSpanViewInformation RecurringTimeSpanViewInformation { get; set; }

        /// <summary>Gets or sets the daily part.</summary>
        public DailyAtTimeFromDateViewInformation DailyAtTimeFromDateViewInformation { get; set; }

        /// <summary>Gets or sets the weekly part.</summary>
        public WeeklyOnDayAtTimeFromDateViewInformation WeeklyOnDayAtTimeFromDateViewInformation { get; set; }

        /// <summary>Gets or sets the excluded days.</summary>
        public DayExclusionViewInformation DayExclusionViewInformation { get; set; }

        /// <summary>Gets or sets the expiry.</summary>
        public ExpiryTimingViewInformation ExpiryTimingViewInformation { get; set; }

        /// <summary>Gets or sets the daily exclusion periods (one form row each).</summary>
        public List<DailyExclusionViewInformation> EachDailyExclusionViewInformation { get; set; }

        /// <summary>Gets or sets the excluded date ranges (one form row each).</summary>
        public List<DatesExclusionViewInformation> EachDatesExclusionViewInformation { get; set; }

        /// <summary>Gets or sets the number of daily exclusion rows the form shows.</summary>
        public int CurrentDailyCount { get; set; }

        /// <summary>Gets or sets the number of date range rows the form shows.</summary>
        public int CurrentDatesCount { get; set; }

        /// <summary>Gets or sets the indexes of the daily exclusion rows removed on the form.</summary>
        public int[] HiddenDailyTimings { get; set; }

        /// <summary>Gets or sets the indexes of the date range rows removed on the form.</summary>
        public int[] HiddenDatesTimings { get; set; }
    }
}
