namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Reads a <see cref="FileCommitConfiguration"/> from the Extended element of an operation.
    /// </summary>
    public class FileCommitConfigurationFactory : FileChangesAttributeBase, IPlugInFactory<FileCommitConfiguration, XElement>
    {
        /// <summary>
        /// Creates the configuration from the Extended element.
        /// </summary>
        /// <param name="factoryInformation">The Extended element of the operation.</param>
        /// <returns>The file commit configuration.</returns>
        public FileCommitConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            return new FileCommitConfiguration();
        }
    }
}
