namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Writes a <see cref="FileChangesConfiguration"/> as the Extended element of a check operation.
    /// </summary>
    public class FileChangesConfigurationToXmlAdapter : FileChangesAttributeBase, IValueAdapter<XElement, FileChangesConfiguration>
    {
        /// <summary>
        /// Transforms the configuration into its Extended element.
        /// </summary>
        /// <param name="sourceValue">The file changes configuration.</param>
        /// <returns>The Extended element.</returns>
        public XElement Transform(FileChangesConfiguration sourceValue)
        {
            return new XElement(ExtendedElementName,
                new XElement(FileChangesRootElementName,
                    new XAttribute(FileToCheckAttributeName, sourceValue.FileToCheck.FullName)));
        }
    }
}
