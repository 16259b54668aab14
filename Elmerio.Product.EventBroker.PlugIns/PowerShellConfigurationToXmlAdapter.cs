namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Component responsible for transforming state of an instance of  <see cref="PowerShellConfiguration"/> into an <see cref="XElement"/>.
    /// </summary>
    public class PowerShellConfigurationToXmlAdapter : PowerShellAttributeBase, IValueAdapter<XElement, PowerShellConfiguration>
    {
        /// <summary>
        /// Produces the same layout that the matching factory reads.
        /// </summary>
        public XElement Transform(PowerShellConfiguration sourceValue)
        {
            XElement settingElement = new XElement(ElementName, new XAttribute(Path, sourceValue.Path));

            // The setting element is wrapped in the plug-in's extended element, so a round trip
            // reads it back from one level down.
            return new XElement(PlugInAttributeBase.ExtendedElementName, settingElement);
        }
    }
}
