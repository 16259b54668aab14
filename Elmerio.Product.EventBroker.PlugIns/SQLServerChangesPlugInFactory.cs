/*
 * Builds the row-check plug-in from two sources. The XML configuration supplies the query and the
 * timeout. The agent found under the key "Agent" supplies the connection string. The attribute
 * tags the factory with its plug-in identifier.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    [EventBrokerPlugInCheckOperation("Elmerio.EventBroker.PlugIn.SQLServerChanges")]
    public class SQLServerChangesPlugInFactory : CheckOperationFactory<SQLServerChangesPlugInFactory>
    {
        /// <summary>
        /// Created once per factory instance and reused for every CreateComponent call.
        /// </summary>
        private readonly IPlugInFactory<SQLServerConfiguration, XElement> _SQLServerChangesConfigurationFactory;

        public SQLServerChangesPlugInFactory() { _SQLServerChangesConfigurationFactory = new SQLServerConfigurationFactory(); }

        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation)
        {
            SQLServerConfiguration SQLServerChangesConfiguration = _SQLServerChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // The agent is disposed when this using block exits, which happens after the plug-in
            // is constructed. The plug-in receives only a copy of the connection string, not the
            // agent, so it keeps working after the agent is disposed.
            using (ISQLServerAgent agent = factoryInformation.AgentRepository.GetAgent<ISQLServerAgent>(factoryInformation.Agents["Agent"]))
            {
                return new SQLServerChangesPlugIn(agent.ConnectionString, SQLServerChangesConfiguration.SQLQuery, SQLServerChangesConfiguration.SQLTimeout);
            }
        }

        public override String FullName => SQLPlugInResources.SQLChangesPlugInName;

        public override String Description => SQLPlugInResources.SQLChangesPlugInDescription;
    }
}
