namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;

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

    /// <summary>
    /// The once-off part of a schedule form (editor template "OnceOff").
    /// </summary>
    public partial class OnceOffViewInformation
    {
        /// <summary>Gets or sets the date.</summary>
        public string Date { get; set; }

        /// <summary>Gets or sets the time of day.</summary>
        public string Time { get; set; }
    }

    /// <summary>
    /// The recurring time span part of a schedule form (editor template "RecurringTimeSpan").
    /// </summary>
    public partial class RecurringTimeSpanViewInformation
    {
        /// <summary>Gets or sets the time span between runs.</summary>
        public string RecurringTimeSpan { get; set; }

        /// <summary>Gets or sets the first date.</summary>
        public string StartFromDate { get; set; }

        /// <summary>Gets or sets the first time of day.</summary>
        public string StartFromTime { get; set; }
    }

    /// <summary>
    /// The daily part of a schedule form (editor template "DailyAtTimeFromDate").
    /// </summary>
    public partial class DailyAtTimeFromDateViewInformation
    {
        /// <summary>Gets or sets the time of day.</summary>
        public string Time { get; set; }

        /// <summary>Gets or sets the number of days between runs.</summary>
        public string NumberOfDays { get; set; }

        /// <summary>Gets or sets the first date.</summary>
        public string StartFromDate { get; set; }
    }

    /// <summary>
    /// The weekly part of a schedule form (editor template "WeeklyOnDayAtTimeFromDate").
    /// </summary>
    public partial class WeeklyOnDayAtTimeFromDateViewInformation
    {
        /// <summary>Gets or sets the day of the week.</summary>
        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>Gets or sets the time of day.</summary>
        public string Time { get; set; }

        /// <summary>Gets or sets the number of weeks between runs.</summary>
        public string NumberOfWeeks { get; set; }

        /// <summary>Gets or sets the first date.</summary>
        public string StartFromDate { get; set; }
    }

    /// <summary>
    /// A daily exclusion period of a schedule form (editor template "DailyExclusion").
    /// </summary>
    public partial class DailyExclusionViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the exclusion applies.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the start time of the period.</summary>
        public string StartTime { get; set; }

        /// <summary>Gets or sets the end time of the period.</summary>
        public string EndTime { get; set; }

        /// <summary>Gets or sets the days the period applies on.</summary>
        public List<DayOfWeek> DaysExclusionApplies { get; set; }
    }

    /// <summary>
    /// An excluded date range of a schedule form (editor template "DatesExclusion").
    /// </summary>
    public class DatesExclusionViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the exclusion applies.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the first excluded date.</summary>
        public string StartDate { get; set; }

        /// <summary>Gets or sets the last excluded date.</summary>
        public string EndDate { get; set; }
    }

    /// <summary>
    /// The excluded days of a schedule form (editor template "DayExclusion").
    /// </summary>
    public class DayExclusionViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the exclusion applies.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the excluded days.</summary>
        public List<DayOfWeek> DaysToExclude { get; set; }
    }

    /// <summary>
    /// The expiry of a schedule form (editor template "Expiry").
    /// </summary>
    public partial class ExpiryTimingViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the schedule expires.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the expiry date.</summary>
        public string ExpiryDate { get; set; }

        /// <summary>Gets or sets the expiry time of day.</summary>
        public string ExpiryTime { get; set; }
    }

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
