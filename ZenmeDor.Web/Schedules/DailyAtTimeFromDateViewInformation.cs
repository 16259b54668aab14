namespace ZenmeDor.Web
{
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
}
