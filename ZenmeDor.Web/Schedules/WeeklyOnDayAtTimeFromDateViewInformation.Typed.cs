namespace ZenmeDor.Web
{
    using System;
    using System.Globalization;

    public partial class WeeklyOnDayAtTimeFromDateViewInformation
    {
        /// <summary>Gets or sets the number of weeks between runs.</summary>
        public int NumberOfWeeksValue
        {
            get { return ScheduleText.Number(NumberOfWeeks); }
            set { NumberOfWeeks = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Gets or sets the first date with the time of day of the runs.</summary>
        public DateTime StartFromDateTime
        {
            get { return ScheduleText.Date(StartFromDate).Add(ScheduleText.Time(Time)); }
            set { StartFromDate = ScheduleText.Date(value); Time = ScheduleText.Time(value.TimeOfDay); }
        }
    }
}
