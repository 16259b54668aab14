namespace ZenmeDor.Web
{
    using System;

    public partial class DailyExclusionViewInformation
    {
        /// <summary>Gets or sets the start time of the period.</summary>
        public TimeSpan StartTimeValue
        {
            get { return ScheduleText.Time(StartTime); }
            set { StartTime = ScheduleText.Time(value); }
        }

        /// <summary>Gets or sets the end time of the period.</summary>
        public TimeSpan EndTimeValue
        {
            get { return ScheduleText.Time(EndTime); }
            set { EndTime = ScheduleText.Time(value); }
        }
    }
}
