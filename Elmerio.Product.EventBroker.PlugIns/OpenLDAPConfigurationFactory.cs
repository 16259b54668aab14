namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Provides a factory type for instantiating OpenLDAP changes configurations.
    /// </summary>
    public class OpenLDAPConfigurationFactory : OpenLDAPAttributeBase, IPlugInFactory<OpenLDAPChangesConfiguration, XElement>
    {
        /// <summary>
        /// Creates an instance of the <see cref="OpenLDAPChangesConfiguration"/> using the specified parameter.
        /// </summary>
        /// <returns>
        /// Returns the strongly typed component.
        /// </returns>
        /// <param name="factoryInformation">Information used to create the component.</param>
        public OpenLDAPChangesConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            // Element matches only a direct child with this exact name, so a nested or differently
            // cased element counts as missing.
            var configurationElement = factoryInformation.Element(this.PlugInElementName);

            if (configurationElement == null)
            {
                // The message is formatted from a localized template, so the template must keep a
                // {0} slot for the element name.
                throw new ElmerioConfigurationException(string.Format(OpenLDAPPlugInResources.MissingConfigurationElementTemplate, this.PlugInElementName));
            }

            var dn = configurationElement.AttributeValue(this.DNAttributeName);
            var filter = configurationElement.AttributeValue(this.FilterAttributeName);
            // The scope text is read as a SearchScope member name, so it must match one the writer
            // produces, such as Subtree.
            var searchScope = configurationElement.ParseAttributeValueAsEnum<System.DirectoryServices.Protocols.SearchScope>(this.SearchScopeAttributeName);
            
            var configuration = new OpenLDAPChangesConfiguration();

            // Dn, Filter and SearchScope are the only values read back from XML; AgentId is left
            // at its default.
            configuration.Dn = dn;
            configuration.Filter = filter;
            configuration.SearchScope = searchScope;

            return configuration;
        }
    }
}
