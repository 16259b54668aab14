namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// The element and attribute names of the clear run history plug-in configuration.
    /// </summary>
    public class ClearRunHistoryAttributeBase : PlugInAttributeBase
    {
        /// <summary>
        /// The root element of the configuration inside the Extended element.
        /// </summary>
        protected static readonly XName ClearRunHistoryRootElementName = "ClearRunHistory";

        /// <summary>
        /// The attribute holding the age in days of the runs to clear.
        /// </summary>
        protected static readonly XName DeleteRunsAfterDaysAttributeName = "deleteRunsAfterDays";

        /// <summary>
        /// The attribute holding the directory the run history is archived to.
        /// </summary>
        protected static readonly XName ArchiveFileLocationAttributeName = "archiveFileLocation";

        /// <summary>
        /// The attribute holding the stylesheet that formats the archive.
        /// </summary>
        protected static readonly XName CustomXslFilePathAttributeName = "customXslFilePath";
    }
}
