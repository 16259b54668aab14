namespace Elmerio.EventBroker.Web
{
    using System;

    using PlugIn = Product.EventBroker;
    using Core = ZenmeDor;

    /// <summary>
    /// Defines the OpenLDAPDirectoryChangesPluginConfigurationViewFactory class.
    /// <remarks>Use this factory to retrieve the fields from the OpenLDAPChanges plugin and create a LDAPDirectoryChangesPlugInConfigurationViewInformation object</remarks>.
    /// </summary>
    public class LDAPDirectoryChangesPlugInConfigurationViewFactory
        : PlugIn.OpenLDAPAttributeBase,
          Core.IPlugInFactory<LDAPDirectoryChangesPlugInConfigurationViewInformation, PlugIn.ICheckOperationConfigurationInformation>
    {
        /// <summary>
        /// OpenLDAPConfigurationFactory.
        /// </summary>
        readonly
            PlugIn.
            OpenLDAPConfigurationFactory _OpenLdapConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the LDAPDirectoryChangesPlugInConfigurationViewFactory class.
        /// </summary>
        public LDAPDirectoryChangesPlugInConfigurationViewFactory()
        {
            // Created once per factory and reused for every CreateComponent call.
            _OpenLdapConfigurationFactory =
                new PlugIn.OpenLDAPConfigurationFactory();
        }

        /// <summary>
        /// Implementation of the IPlug-in factory interface.
        /// This method uses a Elmerio supplied configuration factory
        /// to convert the staged XML configuration into a Elmerio
        /// configuration class. It then matches the Configuration class
        /// to a view information class which is based upon the ECMA standard
        /// configuration pages.
        /// </summary>
        /// <param name="factoryInformation">Configuration information.</param>
        /// <returns>Configuration view information.</returns>
        public LDAPDirectoryChangesPlugInConfigurationViewInformation CreateComponent(
            PlugIn.ICheckOperationConfigurationInformation factoryInformation)
        {
            // Reads back Dn, Filter and SearchScope written by
            // OpenLDAPChangesPlugInConfigurationViewAdapter.
            var openLdapChangesConfiguration =
                _OpenLdapConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            Guid openLdapChangesAgentId;
            // The result is ignored, so a missing "Agent" entry still loads, leaving AgentId as
            // the out value TryGetValue gives. The agent lives only in this map, not in the XML.
            factoryInformation.Agents.TryGetValue("Agent", out openLdapChangesAgentId);

            // Only retry settings are carried, as for every check operation; ApplicableAgents is
            // not set and stays null.
            return new LDAPDirectoryChangesPlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    PlugInName = factoryInformation.PlugInName,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait,
                    AgentId = openLdapChangesAgentId,
                    DistinguishedName = openLdapChangesConfiguration.Dn,
                    Filter = openLdapChangesConfiguration.Filter,
                    SearchScope = openLdapChangesConfiguration.SearchScope,
                };
        }
    }
}
