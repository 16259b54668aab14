namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Writes a <see cref="FileCommitConfiguration"/> as the Extended element of an operation.
    /// </summary>
    public class FileCommitConfigurationToXmlAdapter : FileChangesAttributeBase, IValueAdapter<XElement, FileCommitConfiguration>
    {
        /// <summary>
        /// Transforms the configuration into its Extended element.
        /// </summary>
        /// <param name="sourceValue">The file commit configuration.</param>
        /// <returns>The Extended element.</returns>
        public XElement Transform(FileCommitConfiguration sourceValue)
        {
            return new XElement(ExtendedElementName, new XElement(FileCommitRootElementName));
        }
    }
}
