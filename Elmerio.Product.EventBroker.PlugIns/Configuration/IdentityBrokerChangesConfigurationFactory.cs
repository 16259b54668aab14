namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Reads an <see cref="IdentityBrokerChangesConfiguration"/> from the Extended element of a check operation.
    /// </summary>
    public class IdentityBrokerChangesConfigurationFactory : IdentityBrokerChangesAttributeBase, IPlugInFactory<IdentityBrokerChangesConfiguration, XElement>
    {
        /// <summary>
        /// Creates the configuration from the Extended element.
        /// </summary>
        /// <param name="factoryInformation">The Extended element of the check operation.</param>
        /// <returns>The Identity Broker changes configuration.</returns>
        public IdentityBrokerChangesConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var identityBrokerChangesElement = factoryInformation.Element(IdentityBrokerChangesRootElementName);
            if (identityBrokerChangesElement == null)
            {
                throw new ElmerioConfigurationException(IdentityBrokerChangesRootElementName.ToString());
            }

            return new IdentityBrokerChangesConfiguration { AdapterId = identityBrokerChangesElement.AttributeGuidValue(AdapterIdAttributeName) };
        }
    }
}
