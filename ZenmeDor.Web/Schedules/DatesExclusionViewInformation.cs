namespace ZenmeDor.Web
{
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
}
