namespace Elmerio.Product.EventBroker
{
    using System.IO;

    /// <summary>
    /// The configuration of the file changes plug-in.
    /// </summary>
    public class FileChangesConfiguration
    {
        /// <summary>
        /// Gets or sets the file whose write time is checked.
        /// </summary>
        public FileInfo FileToCheck { get; set; }
    }
}
