namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Writes a <see cref="ClearRunHistoryPlugInConfiguration"/> as the Extended element of an operation.
    /// </summary>
    public class ClearRunHistoryConfigurationToXmlAdapter : ClearRunHistoryAttributeBase, IValueAdapter<XElement, ClearRunHistoryPlugInConfiguration>
    {
        /// <summary>
        /// Transforms the configuration into its Extended element.
        /// </summary>
        /// <param name="sourceValue">The clear run history configuration.</param>
        /// <returns>The Extended element.</returns>
        public XElement Transform(ClearRunHistoryPlugInConfiguration sourceValue)
        {
            var clearRunHistoryElement = new XElement(ClearRunHistoryRootElementName,
                new XAttribute(ArchiveFileLocationAttributeName, sourceValue.ArchiveFileLocation ?? string.Empty),
                new XAttribute(CustomXslFilePathAttributeName, sourceValue.CustomXslFilePath ?? string.Empty));
            if (sourceValue.DeleteRunsAfterDays.HasValue)
            {
                clearRunHistoryElement.Add(new XAttribute(DeleteRunsAfterDaysAttributeName, sourceValue.DeleteRunsAfterDays.Value));
            }

            return new XElement(ExtendedElementName, clearRunHistoryElement);
        }
    }
}
