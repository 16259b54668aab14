/*
 * Turns the SQL Server execute form into an operation configuration. The query, agent and timeout
 * go into a SQLServerConfiguration, which is serialized as the extended configuration. Base
 * plug-in attributes and the agent are then attached to the result.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class SQLServerExecutePlugInConfigurationViewAdapter : SQLServerAttributeBase, IValueAdapter<IOperationConfigurationInformation, SQLServerExecutePlugInConfigurationViewInformation>
    {
        private readonly SQLServerConfigurationToXmlAdapter _SQLServerConfigurationToXmlAdapter;

        //Constructors
        public SQLServerExecutePlugInConfigurationViewAdapter()
        {
            // One adapter is built per instance and reused by every Transform call.
            _SQLServerConfigurationToXmlAdapter = new SQLServerConfigurationToXmlAdapter();
        }

        //Functions
        public IOperationConfigurationInformation Transform(SQLServerExecutePlugInConfigurationViewInformation sourceValue)
        {
            // A null sourceValue throws NullReferenceException here, before anything is built.
            var sqlServerPlugInConfiguration = new SQLServerConfiguration
            {
                SQLQuery = sourceValue.SQLQuery,
                AgentId = sourceValue.AgentId,
                SQLTimeout = sourceValue.SQLTimeout
            };

            var extendedConfiguration = _SQLServerConfigurationToXmlAdapter.Transform(sqlServerPlugInConfiguration);

            // When no plug-in name is given, it falls back to the SQL Server execute plug-in's
            // name.
            var result = new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.SQLServerExecute", extendedConfiguration);
            result.AddPlugInBaseAttributesToConfiguration(sourceValue);
            // Records the same AgentId under the key Agent as well as inside the serialized
            // configuration.
            result.Agents.Add("Agent", sourceValue.AgentId);

            return result;
        }
    }
}
