using System;
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AgentInformationFactory : AgentInformationAttributeBase, IAgentInformationFactory, IPlugInFactory<AgentInformation, XElement>
    {
        /// <summary>
        /// Checks run before any attribute is read: a null argument, a root not named Agent
        /// (ArgumentException), then a missing Extended child (ElmerioConfigurationException). The
        /// id is parsed as a Guid; the Extended element is handed over whole for the plug-in's own
        /// factory.
        /// </summary>
        public AgentInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException("factoryInformation");

            if (factoryInformation.Name != AgentElementName)
                throw new ArgumentException(string.Format(AgentSharedResources.UnexpectedElementNameErrorTemplate, AgentElementName, factoryInformation.Name));

            var extendedConfiguration = factoryInformation.Element(ExtendedXmlConfigurationElementName);

            if (extendedConfiguration == null)
                throw new ElmerioConfigurationException(string.Format(AgentSharedResources.MissingExtendedConfigurationExceptionMessage, ExtendedXmlConfigurationElementName));

            var id = factoryInformation.AttributeGuidValue(IdAttributeName);
            var displayName = factoryInformation.AttributeValue(DisplayNameAttributeName);
            var plugInName = factoryInformation.AttributeValue(PlugInNameAttributeName);

            var ret = new AgentInformation(id, plugInName, displayName, extendedConfiguration);

            return ret;
        }
    }
}
