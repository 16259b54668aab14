namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Provides a <see cref="OpenLDAPChangesConfiguration"/> to <see cref="XElement"/> <see cref="IValueAdapter{TSource,TDestination}"/>.
    /// </summary>
    public class OpenLDAPChangesConfigurationToXmlAdapter : OpenLDAPAttributeBase, IValueAdapter<XElement, OpenLDAPChangesConfiguration>
    {
        /// <summary>
        /// Transforms the source value to the destination value.
        /// </summary>
        /// <returns>
        /// Returns the transformed value.
        /// </returns>
        /// <param name="sourceValue">The value being transformed into the destination value.</param>
        public XElement Transform(OpenLDAPChangesConfiguration sourceValue)
        {
            // The writer nests OpenLDAPChanges inside the extended element, yet the factory looks
            // for OpenLDAPChanges as a direct child of whatever element it receives, so a round
            // trip must pass that inner wrapper.
            return new XElement(PlugInAttributeBase.ExtendedElementName, new XElement(this.PlugInElementName, new XAttribute(this.DNAttributeName, sourceValue.Dn), new XAttribute(this.FilterAttributeName, sourceValue.Filter), new XAttribute(this.SearchScopeAttributeName, sourceValue.SearchScope)));
        }
    }
}
