using System;
using System.Drawing;
using System.Xml.Linq;
using Elmerio.Connectors;
using ZenmeDor.Collections;
using ZenmeDor.StoredValues;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Shared factory for the SharePoint 2010 connectors. It gathers the factory information and
    /// passes it to CreateConnector in the concrete subclass.
    /// </summary>
    public abstract class SharePoint2010ConnectorFactoryBase : IMultiKeyedConnectorFactory
    {
        protected readonly StoredValuesEngineAccessor StoredValuesEngine;

        protected SharePoint2010ConnectorFactoryBase(StoredValuesEngineAccessor storedValuesEngine)
        {
            if (storedValuesEngine == null) throw new ArgumentNullException("storedValuesEngine");

            StoredValuesEngine = storedValuesEngine;
        }

        /// <summary>
        /// Creates an object instance from the factory information provided.
        /// </summary>
        /// <param name="factoryInformation">Contains all the information required to instantiate a new instance of T.</param>
        /// <returns>The component instance.</returns>
        public IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            // An agent registered under the "SharepointWCF" key must exist. What a missing key
            // does depends on the Agents collection.
            var agentId = factoryInformation.Agents["SharepointWCF"];

            return CreateConnector(factoryInformation.ExtendedConfiguration, factoryInformation.ConnectorId, factoryInformation.Schema, factoryInformation.DisplayName, factoryInformation.EntityRepositoryFactory, factoryInformation.AgentRepository, agentId);
        }

        protected abstract IMultiKeyedConnector CreateConnector(XElement communicatorElement, Guid connectorId, IEntitySchema schema, string name, IConnectorEntityPartitionContextFactory contextFactory, IAgentRepository agentRepository, Guid agentId);

        /// <summary>
        /// Gets the name assigned to a component type.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public new abstract string Name { get; }

        public abstract string DisplayName { get; }
        public abstract string Description { get; }
        public Image DefaultImage { get { return SharePointResources.SharePoint2010Logo; } }
    }
}
