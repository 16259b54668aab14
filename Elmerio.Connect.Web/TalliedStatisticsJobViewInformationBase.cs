namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Defines the statistics information expected from a tallied statistics job.
    /// </summary>
    public class TalliedStatisticsJobViewInformationBase : StatisticsJobViewInformationBase
    {
        /// <summary>
        /// Gets or sets the is change set flag.
        /// </summary>
        public bool IsChanges { get; set; }
    }
}
