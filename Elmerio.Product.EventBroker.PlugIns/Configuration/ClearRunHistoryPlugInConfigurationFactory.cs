namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Reads a <see cref="ClearRunHistoryPlugInConfiguration"/> from the Extended element of an operation.
    /// </summary>
    public class ClearRunHistoryPlugInConfigurationFactory : ClearRunHistoryAttributeBase, IPlugInFactory<ClearRunHistoryPlugInConfiguration, XElement>
    {
        /// <summary>
        /// Creates the configuration from the Extended element.
        /// </summary>
        /// <param name="factoryInformation">The Extended element of the operation.</param>
        /// <returns>The clear run history configuration.</returns>
        public ClearRunHistoryPlugInConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var clearRunHistoryElement = factoryInformation.Element(ClearRunHistoryRootElementName);
            if (clearRunHistoryElement == null)
            {
                throw new ElmerioConfigurationException(string.Format(ClearRunHistoryPlugInResources.MissingConfigurationElementTemplate, ClearRunHistoryRootElementName));
            }

            return new ClearRunHistoryPlugInConfiguration
            {
                DeleteRunsAfterDays = clearRunHistoryElement.AttributeExists(DeleteRunsAfterDaysAttributeName) ? clearRunHistoryElement.AttributeIntegerValue(DeleteRunsAfterDaysAttributeName) : (int?)null,
                ArchiveFileLocation = clearRunHistoryElement.AttributeValue(ArchiveFileLocationAttributeName),
                CustomXslFilePath = clearRunHistoryElement.AttributeValue(CustomXslFilePathAttributeName)
            };
        }
    }
}
