namespace ZenmeDor.Web
{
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
}
