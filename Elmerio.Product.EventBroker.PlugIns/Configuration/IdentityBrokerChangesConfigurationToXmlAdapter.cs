namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Writes an <see cref="IdentityBrokerChangesConfiguration"/> as the Extended element of a check operation.
    /// </summary>
    public class IdentityBrokerChangesConfigurationToXmlAdapter : IdentityBrokerChangesAttributeBase, IValueAdapter<XElement, IdentityBrokerChangesConfiguration>
    {
        /// <summary>
        /// Transforms the configuration into its Extended element.
        /// </summary>
        /// <param name="sourceValue">The Identity Broker changes configuration.</param>
        /// <returns>The Extended element.</returns>
        public XElement Transform(IdentityBrokerChangesConfiguration sourceValue)
        {
            return new XElement(ExtendedElementName,
                new XElement(IdentityBrokerChangesRootElementName,
                    new XAttribute(AdapterIdAttributeName, sourceValue.AdapterId)));
        }
    }
}
