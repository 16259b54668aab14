/*
 * Element and attribute names for the Identity Broker agent's XML, shared by its factory and
 * adapter: the IdentityBrokerAgent root, its endpoint address and two endpoint configuration
 * names.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentAttributeBase : AgentAttributeBase
    {
        protected static readonly XName IdentityBrokerRootElementName = "IdentityBrokerAgent";

        protected static readonly XName EndPointAddressAttributeName = "EndPointAddress";
        protected static readonly XName ManagementStudioEndpointConfigurationAttributeName = "ManagementStudioEndpointConfigurationName";
        protected static readonly XName ChangesEndpointConfigurationAttributeName = "ChangesEndpointConfigurationName";
    }
}
