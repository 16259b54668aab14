/*
 * Reads the IdentityBrokerAgent child of an Extended element into an
 * IdentityBrokerAgentConfiguration, taking the endpoint as a Uri and the two configuration names
 * as plain strings.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentConfigurationFactory : IdentityBrokerAgentAttributeBase, IPlugInFactory<IdentityBrokerAgentConfiguration, XElement>
    {
        public IdentityBrokerAgentConfiguration CreateComponent(XElement factoryInformation)
        {
            var element = factoryInformation.Element(IdentityBrokerRootElementName);
            // AttributeUriValue reads this as a Uri, and the adapter writes it back with ToString.
            var endpoint = element.AttributeUriValue(EndPointAddressAttributeName);
            var management = element.AttributeValue(ManagementStudioEndpointConfigurationAttributeName);
            var changes = element.AttributeValue(ChangesEndpointConfigurationAttributeName);

            // Id and Name stay unset.
            return new IdentityBrokerAgentConfiguration
            {
                EndPointAddress = endpoint,
                ManagementStudioEndPointConfigurationName = management,
                ChangesEndPointConfigurationName = changes
            };
        }
    }
}
