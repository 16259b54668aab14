namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Used to adapt the information to XML
    /// </summary>
    public class RunProfileConfigurationToXmlAdapter : RunProfileAttributeBase, IValueAdapter<XElement, RunProfileConfiguration>
    {
        /// <summary>
        /// Transforms a run profile configuration to an XML element.
        /// </summary>
        /// <param name="sourceValue">The source value.</param>
        /// <returns>The XML element holding the configuration.</returns>
        public XElement Transform(RunProfileConfiguration sourceValue)
        {
            // The output nests RunProfile inside the extended element, the same shape the factory
            // expects when it reads a child element named RunProfile back. Both ids are written as
            // Guid text, so AgentId is not saved.
            return new XElement(
                PlugInAttributeBase.ExtendedElementName,
                new XElement(
                    this.RootElementName,
                    new XAttribute(this.ManagementAgentIdAttributeName, sourceValue.ManagementAgentId),
                    new XAttribute(this.RunProfileIdAttributeName, sourceValue.RunProfileId.ToString())));
        }
    }
}
