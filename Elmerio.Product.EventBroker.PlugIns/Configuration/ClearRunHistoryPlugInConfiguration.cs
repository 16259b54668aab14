namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The configuration of the clear run history plug-in.
    /// </summary>
    public class ClearRunHistoryPlugInConfiguration
    {
        /// <summary>
        /// Gets or sets the age in days after which runs are archived and cleared.
        /// </summary>
        public int? DeleteRunsAfterDays { get; set; }

        /// <summary>
        /// Gets or sets the directory the run history is archived to.
        /// </summary>
        public string ArchiveFileLocation { get; set; }

        /// <summary>
        /// Gets or sets the stylesheet path, or the name of the built-in stylesheet.
        /// </summary>
        public string CustomXslFilePath { get; set; }
    }
}
