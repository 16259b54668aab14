namespace ZenmeDor.Web
{
    using System;

    public partial class RecurringTimeSpanViewInformation
    {
        /// <summary>Gets or sets the time span between runs.</summary>
        public TimeSpan RecurringTimeSpanValue
        {
            get { return ScheduleText.Time(RecurringTimeSpan); }
            set { RecurringTimeSpan = ScheduleText.Time(value); }
        }

        /// <summary>Gets or sets the date and time of the first run.</summary>
        public DateTime StartFromDateTime
        {
            get { return ScheduleText.Date(StartFromDate).Add(ScheduleText.Time(StartFromTime)); }
            set { StartFromDate = ScheduleText.Date(value); StartFromTime = ScheduleText.Time(value.TimeOfDay); }
        }
    }
}
