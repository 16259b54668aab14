namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// The connector engine as registered in the plug-ins.
    /// </summary>
    public class ConnectorEngineAccessor : EngineAccessorBase<IConnectorEngine, ConnectorEnginePlugInKey>, IConnectorEngine
    {
        /// <summary>Initializes a new instance of the <see cref="ConnectorEngineAccessor"/> class.</summary>
        public ConnectorEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns)
            : base(plugIns)
        {
        }

        /// <inheritdoc />
        public void AddConnectorFactory(IMultiKeyedConnectorFactory connectorFactory)
        {
            Engine.AddConnectorFactory(connectorFactory);
        }

        /// <inheritdoc />
        public IConnectorComponentRepository ComponentRepository(string connectorFactoryName)
        {
            return Engine.ComponentRepository(connectorFactoryName);
        }
    }
}
