namespace ZenmeDor.Web
{
    using System;

    public partial class ExpiryTimingViewInformation
    {
        /// <summary>Gets or sets the date and time the schedule expires.</summary>
        public DateTime ExpiryDateTime
        {
            get { return ScheduleText.Date(ExpiryDate).Add(ScheduleText.Time(ExpiryTime)); }
            set { ExpiryDate = ScheduleText.Date(value); ExpiryTime = ScheduleText.Time(value.TimeOfDay); }
        }
    }
}
