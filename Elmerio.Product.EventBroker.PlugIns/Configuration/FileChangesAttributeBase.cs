namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// The element and attribute names of the file changes and file commit plug-in configurations.
    /// </summary>
    public class FileChangesAttributeBase : PlugInAttributeBase
    {
        /// <summary>
        /// The root element of the file changes configuration inside the Extended element.
        /// </summary>
        protected static readonly XName FileChangesRootElementName = "FileChanges";

        /// <summary>
        /// The root element of the file commit configuration inside the Extended element.
        /// </summary>
        protected static readonly XName FileCommitRootElementName = "FileCommit";

        /// <summary>
        /// The attribute holding the path of the file to check.
        /// </summary>
        protected static readonly XName FileToCheckAttributeName = "fileToCheck";
    }
}
