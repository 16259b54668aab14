/*
 * Lets the host discover and build the SharePoint connector plug-in. The attribute names the
 * plug-in, and Dependencies lists the connector, stored values and agent engine keys.
 * CreateComponent wraps the host's plug-in collection in accessors for those same three engines.
 * It then passes them, with the message service, to the plug-in constructor, where all
 * registration takes place.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using ZenmeDor;
    using ZenmeDor.StoredValues;

    [ElmerioServicePlugIn("Elmerio.Connectors.Microsoft.SharePoint")]
    public class SharePointConnectorPlugInFactory : IElmerioEnginePlugInFactory<IIdentityBrokerBranding>
    {
        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            get { return new IElmerioEnginePlugInKey[] { SingletonBase<ConnectorEnginePlugInKey>.Instance, SingletonBase<StoredValuesEnginePlugInKey>.Instance, SingletonBase<AgentEnginePlugInKey>.Instance, }; }
        }

        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return SingletonBase<SharePointConnectorPlugInKey>.Instance; }
        }

        public IPlugInVersion PlugInVersion
        {
            // A new version object is built from this factory on every read.
            get { return new CurrentVersion(this); }
        }

        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation<IIdentityBrokerBranding> factoryInformation)
        {
            var connectorAccessor = new ConnectorEngineAccessor(factoryInformation.PlugIns);

            // Get a stored value engine
            StoredValuesEngineAccessor storedValuesEngine = new StoredValuesEngineAccessor(factoryInformation.PlugIns);

            IAgentEngine agentEngine = new AgentEngineAccessor(factoryInformation.PlugIns);

            // Return the plug-in
            return new SharePointConnectorPlugIn(connectorAccessor, storedValuesEngine, agentEngine, factoryInformation.MessageService);
        }
    }
}
