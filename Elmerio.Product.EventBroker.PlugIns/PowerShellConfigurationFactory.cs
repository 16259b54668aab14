/*
 * Builds a PowerShellConfiguration from XML. It finds the PSChanges child of the given element and
 * copies that child's PSPath attribute into Path. This is the reverse of what the matching adapter
 * writes inside its wrapper element.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Creates instances of <see cref="PowerShellConfiguration"/>  from  an instance of <see cref="XElement"/>.
    /// </summary>
    public class PowerShellConfigurationFactory : PowerShellAttributeBase, IPlugInFactory<PowerShellConfiguration, XElement>
    {
        public PowerShellConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var powerShellElement = factoryInformation.Element(ElementName);

            if (powerShellElement == null)
            {
                // A missing PSChanges child is a configuration error, reported with the element
                // name filled into the resource template.
                throw new ElmerioConfigurationException(string.Format(PowerShellPlugInResources.MissingConfigurationElementTemplate, ElementName));
            }

            var powerShellPath = powerShellElement.AttributeValue(Path);

            return new PowerShellConfiguration
            {
                Path = powerShellPath
            };
        }
    }
}
