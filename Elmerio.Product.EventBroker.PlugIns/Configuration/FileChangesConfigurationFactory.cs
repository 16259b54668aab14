namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Reads a <see cref="FileChangesConfiguration"/> from the Extended element of a check operation.
    /// </summary>
    public class FileChangesConfigurationFactory : FileChangesAttributeBase, IPlugInFactory<FileChangesConfiguration, XElement>
    {
        /// <summary>
        /// Creates the configuration from the Extended element.
        /// </summary>
        /// <param name="factoryInformation">The Extended element of the check operation.</param>
        /// <returns>The file changes configuration.</returns>
        public FileChangesConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var fileChangesElement = factoryInformation.Element(FileChangesRootElementName);
            if (fileChangesElement == null)
            {
                throw new ElmerioConfigurationException(FileChangesRootElementName.ToString());
            }

            return new FileChangesConfiguration { FileToCheck = fileChangesElement.AttributeFileInfoValue(FileToCheckAttributeName) };
        }
    }
}
