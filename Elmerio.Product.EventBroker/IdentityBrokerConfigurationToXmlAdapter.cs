/*
 * Writes an IdentityBrokerAgentConfiguration as an Extended element holding one
 * IdentityBrokerAgent element, using the attribute names the matching factory reads back.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerConfigurationToXmlAdapter : IdentityBrokerAgentAttributeBase, IValueAdapter<XElement, IdentityBrokerAgentConfiguration>
    {
        public XElement Transform(IdentityBrokerAgentConfiguration sourceValue)
        {
            return new XElement
            (
                ExtendedConfigurationXmlElementName,
                new XElement
                (
                    IdentityBrokerRootElementName,
                    new XAttribute(EndPointAddressAttributeName, sourceValue.EndPointAddress.ToString()),
                    new XAttribute(ManagementStudioEndpointConfigurationAttributeName, sourceValue.ManagementStudioEndPointConfigurationName),
                    new XAttribute(ChangesEndpointConfigurationAttributeName, sourceValue.ChangesEndPointConfigurationName)
                )
            );
        }
    }
}
