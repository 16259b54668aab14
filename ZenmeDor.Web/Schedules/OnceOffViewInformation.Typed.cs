namespace ZenmeDor.Web
{
    using System;

    public partial class OnceOffViewInformation
    {
        /// <summary>Gets or sets the date and time of the run.</summary>
        public DateTime DateTime
        {
            get { return ScheduleText.Date(Date).Add(ScheduleText.Time(Time)); }
            set { Date = ScheduleText.Date(value); Time = ScheduleText.Time(value.TimeOfDay); }
        }
    }
}
