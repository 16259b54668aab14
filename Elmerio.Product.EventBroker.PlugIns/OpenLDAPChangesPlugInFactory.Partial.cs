/*
 * Builds OpenLDAP change-check operations for the event broker. CreateComponent parses the XML
 * configuration into a base DN, filter and search scope, and fetches the agent named by the
 * "Agent" entry for connection settings. It passes both, with the shared stored value collection
 * and the operation list id, to a new OpenLDAPChangesPlugIn.
 */
namespace Elmerio.Product.EventBroker {
    using System;
    using System.Xml.Linq;
    using ZenmeDor;


    /// <summary>
    /// The string registers this factory as a check operation under that identifier.
    /// </summary>
    [EventBrokerPlugInCheckOperation("Elmerio.EventBroker.PlugIn.OpenLDAPChanges")]

    /// <inheritdoc/>
    public class OpenLDAPChangesPlugInFactory : CheckOperationFactory<OpenLDAPChangesPlugInFactory> {

        private readonly IPlugInFactory<OpenLDAPChangesConfiguration, XElement> _OpenLDAPConfigurationFactory;

        /// <inheritdoc/>
        public OpenLDAPChangesPlugInFactory() {
            _OpenLDAPConfigurationFactory = new OpenLDAPConfigurationFactory();
        }

        /// <inheritdoc/>
        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation) {
            var config = _OpenLDAPConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            // The agent is disposed as the return leaves the using block. The plug-in is built
            // from the agent's property values and creates its own connection from them.
            using (var agent = factoryInformation.AgentRepository.GetAgent<IOpenLDAPAgent>(factoryInformation.Agents["Agent"])) {
                return new OpenLDAPChangesPlugIn(
                    agent.Server,
                    agent.UserName,
                    agent.Password,
                    agent.AuthType,
                    agent.Certificate,
                    config.Dn,
                    config.Filter,
                    config.SearchScope,
                    factoryInformation.StoredValueCollection,
                    factoryInformation.OperationListId
                );
            }
        }

        #region IPlugInFactory<IOperation> Members

        /// <inheritdoc/>
        public override String FullName {
            get {
                return OpenLDAPPlugInResources.OpenLDAPChangesPlugInName;
            }
        }

        /// <inheritdoc/>
        public override String Description {
            get {
                return OpenLDAPPlugInResources.OpenLDAPChangesPlugInDescription;
            }
        }

        #endregion
    }
}
