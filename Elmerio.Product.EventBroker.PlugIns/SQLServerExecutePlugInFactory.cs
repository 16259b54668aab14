/*
 * Creates the statement-running plug-in. It parses the XML configuration into a query and timeout,
 * and takes the connection string from the agent named under "Agent".
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    [EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.SQLServerExecute")]
    public class SQLServerExecutePlugInFactory : OperationFactory<SQLServerExecutePlugInFactory>
    {
        /// <summary>
        /// Created once per factory instance and shared by all CreateComponent calls.
        /// </summary>
        private readonly IPlugInFactory<SQLServerConfiguration, XElement> _SQLServerConfigurationFactory;

        public SQLServerExecutePlugInFactory() { _SQLServerConfigurationFactory = new SQLServerConfigurationFactory(); }

        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
        {
            SQLServerConfiguration SQLServerConfiguration = _SQLServerConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // Disposing the agent is safe here because the plug-in keeps only the copied
            // connection string.
            using (ISQLServerAgent agent = factoryInformation.AgentRepository.GetAgent<ISQLServerAgent>(factoryInformation.Agents["Agent"]))
            {
                return new SQLServerExecutePlugIn(agent.ConnectionString, SQLServerConfiguration.SQLQuery, SQLServerConfiguration.SQLTimeout);
            }
        }

        public override String FullName => SQLPlugInResources.SQLServerExecutePlugInName;

        public override String Description => SQLPlugInResources.SQLServerExecutePlugInDescription;
    }
}
