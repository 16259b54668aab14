namespace ZenmeDor.Web
{
    /// <summary>
    /// The expiry of a schedule form (editor template "Expiry").
    /// </summary>
    public partial class ExpiryTimingViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the schedule expires.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the expiry date.</summary>
        public string ExpiryDate { get; set; }

        /// <summary>Gets or sets the expiry time of day.</summary>
        public string ExpiryTime { get; set; }
    }
}
