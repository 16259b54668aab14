namespace ZenmeDor.Web
{
    using System;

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
}
