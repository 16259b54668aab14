namespace ZenmeDor.Web
{
    /// <summary>
    /// The once-off part of a schedule form (editor template "OnceOff").
    /// </summary>
    public partial class OnceOffViewInformation
    {
        /// <summary>Gets or sets the date.</summary>
        public string Date { get; set; }

        /// <summary>Gets or sets the time of day.</summary>
        public string Time { get; set; }
    }
}
