using System;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Builds the SQL Server execute form back from stored XML, the reverse of
    /// <see cref="SQLServerExecutePlugInConfigurationViewAdapter"/>.
    /// </summary>
    public class SQLServerExecutePluginConfigurationViewFactory : SQLServerAttributeBase, IPlugInFactory<SQLServerExecutePlugInConfigurationViewInformation, IOperationConfigurationInformation>
    {
        private readonly SQLServerConfigurationFactory _SQLServerConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServerExecutePluginConfigurationViewFactory"/> class.
        /// </summary>
        public SQLServerExecutePluginConfigurationViewFactory()
        {
            _SQLServerConfigurationFactory = new SQLServerConfigurationFactory();
        }

        /// <summary>
        /// Creates the form model of a stored SQL Server execute operation.
        /// </summary>
        public SQLServerExecutePlugInConfigurationViewInformation CreateComponent(IOperationConfigurationInformation factoryInformation)
        {
            var sqlServerConfiguration = _SQLServerConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            Guid sqlServerAgentId;
            factoryInformation.Agents.TryGetValue("Agent", out sqlServerAgentId);

            return new SQLServerExecutePlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    SQLQuery = sqlServerConfiguration.SQLQuery,
                    SQLTimeout = sqlServerConfiguration.SQLTimeout,
                    AgentId = sqlServerAgentId,
                    PlugInName = factoryInformation.PlugInName,
                    SuccessAction = factoryInformation.SuccessAction,
                    FailureAction = factoryInformation.FailureAction,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait
                };
        }
    }
}
