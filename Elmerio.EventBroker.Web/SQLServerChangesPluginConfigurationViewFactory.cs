namespace Elmerio.EventBroker.Web
{
    using System;

    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Defines the SQLServerChangesPluginConfigurationViewFactory class.
    /// <remarks>Use this factory to retrieve the fields from the SQLServerChanges plugin and create a SQLServerChangesPlugInConfigurationViewInformation object</remarks>.
    /// </summary>
    public class SQLServerChangesPluginConfigurationViewFactory
        : SQLServerAttributeBase,
          IPlugInFactory<SQLServerChangesPlugInConfigurationViewInformation, ICheckOperationConfigurationInformation>
    {
        /// <summary>
        /// SQLServerConfigurationFactory.
        /// </summary>
        readonly SQLServerConfigurationFactory _SQLServerConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the SQLServerChangesPluginConfigurationViewFactory class.
        /// </summary>
        public SQLServerChangesPluginConfigurationViewFactory()
        {
            // Created once per factory and reused for every CreateComponent call.
            _SQLServerConfigurationFactory =
                new SQLServerConfigurationFactory();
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
        public SQLServerChangesPlugInConfigurationViewInformation CreateComponent(
            ICheckOperationConfigurationInformation factoryInformation)
        {
            // Reads back SQLQuery and SQLTimeout written by
            // SQLServerChangesPlugInConfigurationViewAdapter.
            var sqlserverChangesConfiguration =
                _SQLServerConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            Guid sqlserverAgentId;
            // The result is ignored, so a missing "Agent" entry still loads and AgentId holds
            // whatever the out value gets. The agent lives only in this map, not in the XML.
            factoryInformation.Agents.TryGetValue("Agent", out sqlserverAgentId);

            // Only retry settings are mapped, as for other check operations; ApplicableAgents
            // stays null here.
            return new SQLServerChangesPlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    SQLQuery = sqlserverChangesConfiguration.SQLQuery,
                    SQLTimeout = sqlserverChangesConfiguration.SQLTimeout,
                    AgentId = sqlserverAgentId,
                    PlugInName = factoryInformation.PlugInName,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait
                };
        }
    }
}
