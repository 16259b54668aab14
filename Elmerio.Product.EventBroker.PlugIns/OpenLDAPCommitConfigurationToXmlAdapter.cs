namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Provides a <see cref="OpenLDAPCommitConfiguration"/> to <see cref="XElement"/> <see cref="IValueAdapter{TSource,TDestination}"/>.
    /// </summary>
    public class OpenLDAPCommitConfigurationToXmlAdapter : OpenLDAPAttributeBase, IValueAdapter<XElement, OpenLDAPCommitConfiguration>
    {
        /// <summary>
        /// Transforms the source value to the destination value.
        /// </summary>
        /// <returns>
        /// Returns the transformed value.
        /// </returns>
        /// <param name="sourceValue">The value being transformed into the destination value.</param>
        public XElement Transform(OpenLDAPCommitConfiguration sourceValue)
        {
            // The commit configuration has no properties, so the output is always an empty
            // OpenLDAPCommit element inside the extended element, whatever the source value.
            return new XElement(PlugInAttributeBase.ExtendedElementName, new XElement(this.CommitPlugInElementName));
        }
    }
}
