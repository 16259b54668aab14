namespace ZenmeDor.Web
{
    using System;
    using System.Globalization;

    public partial class DailyAtTimeFromDateViewInformation
    {
        /// <summary>Gets or sets the number of days between runs.</summary>
        public int NumberOfDaysValue
        {
            get { return ScheduleText.Number(NumberOfDays); }
            set { NumberOfDays = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Gets or sets the first date with the time of day of the runs.</summary>
        public DateTime StartFromDateTime
        {
            get { return ScheduleText.Date(StartFromDate).Add(ScheduleText.Time(Time)); }
            set { StartFromDate = ScheduleText.Date(value); Time = ScheduleText.Time(value.TimeOfDay); }
        }
    }
}
