/*
 * Implements the connector, agent and stored-values engines and the entity partition context on
 * one object, all in memory. The constructor maps each engine key to this host. It then creates
 * the SharePoint plug-in with that engine dictionary, adds the plug-in under its own key, and
 * initializes and starts it. The factories the plug-in registers come in through
 * AddConnectorFactory and AddAgentFactory. AddAgent and CreateConnector then build components by
 * factory name. SubmitChanges saves nothing, so entities and stored values last only as long as
 * the host.
 */
namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Elmerio.IdentityBroker;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.StoredValues;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The Identity Broker service's part: loads the SharePoint connector plug-in and keeps the factories,
    /// agents, stored values and connector entities it is given, in memory.
    /// </summary>
    public sealed class SharePointHost : IElmerioEnginePlugIn, IConnectorEngine, IAgentEngine, IAgentRepository, IStoredValuesEngine, IStoredValuesContext, IConnectorEntityPartitionContextFactory, IConnectorEntityPartitionContext
    {
        /// <summary>
        /// Connector factories and their repositories are keyed by the same factory name;
        /// AddConnectorFactory fills both, so a duplicate name throws before a second repository is
        /// added.
        /// </summary>
        private readonly Dictionary<string, IMultiKeyedConnectorFactory> _ConnectorFactories = new Dictionary<string, IMultiKeyedConnectorFactory>();
        private readonly Dictionary<string, Repository> _Repositories = new Dictionary<string, Repository>();
        private readonly Dictionary<string, IAgentFactory> _AgentFactories = new Dictionary<string, IAgentFactory>();
        /// <summary>
        /// Agents are keyed by the id AddAgent gave them.
        /// </summary>
        private readonly Dictionary<Guid, IAgent> _Agents = new Dictionary<Guid, IAgent>();

        public SharePointHost()
        {
            // One object answers for the connector, agent and stored-values engines, so all three
            // keys map to this host.
            PlugIns = new Dictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
            {
                { SingletonBase<ConnectorEnginePlugInKey>.Instance, this },
                { SingletonBase<AgentEnginePlugInKey>.Instance, this },
                { SingletonBase<StoredValuesEnginePlugInKey>.Instance, this }
            };
            StoredValueCollections = new List<IStoredValueCollection>();
            Entities = new List<IConnectorEntity>();
            var factory = new SharePointConnectorPlugInFactory();
            // The factory sees the engine dictionary as it stands, with this host under the three
            // engine keys, along with a new schedule composite and a notification service wrapped
            // in the async decorator.
            var plugIn = factory.CreateComponent(new ElmerioEnginePlugInFactoryInformation<IIdentityBrokerBranding>(PlugIns, new ScheduleComposite(), new AsyncNotificationMessageServiceDecorator(new NotificationMessageService()), null));
            // The plug-in is stored under its own key before Initialize and Start, so it is
            // already in the dictionary while they run.
            PlugIns[factory.PlugInKey] = plugIn;
            plugIn.Initialize();
            plugIn.Start();
        }

        public IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> PlugIns { get; private set; }

        public List<IStoredValueCollection> StoredValueCollections { get; private set; }

        /// <summary>The entities the Identity Broker holds for the connector (its partition).</summary>
        public List<IConnectorEntity> Entities { get; private set; }

        IEnumerable<IConnectorEntity> IConnectorEntityPartitionContext.Entities { get { return Entities; } }

        public IEnumerable<IStoredValueCollection> StoredValues { get { return StoredValueCollections; } }

        /// <summary>
        /// Throws KeyNotFoundException for a factory name that was never added.
        /// </summary>
        public Repository GetRepository(string factoryName) { return _Repositories[factoryName]; }

        public void AddConnectorFactory(IMultiKeyedConnectorFactory connectorFactory)
        {
            _ConnectorFactories.Add(connectorFactory.Name, connectorFactory);
            _Repositories.Add(connectorFactory.Name, new Repository());
        }

        public IConnectorComponentRepository ComponentRepository(string connectorFactoryName) { return _Repositories[connectorFactoryName]; }

        public void AddAgentFactory(IAgentFactory factory) { _AgentFactories.Add(factory.Name, factory); }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown id and InvalidCastException when the stored
        /// agent is not a TAgent.
        /// </summary>
        public TAgent GetAgent<TAgent>(Guid agentId) where TAgent : IAgent { return (TAgent)_Agents[agentId]; }

        /// <summary>
        /// The stored-values engine and the partition context factory both return this host, so
        /// every connector shares one set of stored values and one entity list.
        /// </summary>
        public IStoredValuesContext CreateComponent() { return this; }

        IConnectorEntityPartitionContext IConnectorEntityPartitionContextFactory.CreateComponent() { return this; }

        /// <summary>
        /// Nothing needs saving, because changes already live in the in-memory lists.
        /// </summary>
        public void SubmitChanges() { }

        /// <summary>Makes an agent with the registered factory of the name.</summary>
        public Guid AddAgent(string factoryName, XElement extended)
        {
            // A new id on every call means each call makes a separate agent, even for the same
            // factory and settings.
            var id = Guid.NewGuid();
            // The factory name fills both name fields of the configuration; an unknown factory
            // name throws before any agent is stored.
            _Agents.Add(id, _AgentFactories[factoryName].CreateComponent(new AgentConfiguration(id, factoryName, factoryName, null, extended)));
            return id;
        }

        /// <summary>Makes a connector with the registered factory of the name, as the connector engine would.</summary>
        public IMultiKeyedConnector CreateConnector(string factoryName, HostSchema schema, XElement extended, IDictionary<string, Guid> agents, Guid connectorId)
        {
            // The schema, extended configuration and agent map go to the factory unchanged, and
            // the host provides the agent repository and entity partitions.
            var information = new FactoryInformation(this, connectorId, factoryName, schema, extended, agents);
            var connector = _ConnectorFactories[factoryName].CreateComponent(information);
            // RootConnector is set only after the factory returns, so it is null while the factory
            // is still building the connector.
            information.RootConnector = connector;
            // Only the most recent connector's information is kept; creating another connector
            // replaces it.
            LastInformation = information;
            return connector;
        }

        public FactoryInformation LastInformation { get; private set; }

        /// <summary>
        /// The host's own plug-in lifecycle does nothing.
        /// </summary>
        public void Initialize() { }
        public void Start() { }
        public void Stop() { }
        public void Dispose() { }

        /// <summary>What the connector engine keeps for one connector factory.</summary>
        public sealed class Repository : IConnectorComponentRepository
        {
            public Repository() { SchemaProviders = new List<ISchemaProvider>(); AgentRetrievals = new List<IConnectorAgentRetrieval>(); }
            public List<ISchemaProvider> SchemaProviders { get; private set; }
            public List<IConnectorAgentRetrieval> AgentRetrievals { get; private set; }
            public IEntitySchemaConfiguration FixedSchema { get; set; }
            public void AddSchemaProvider(ISchemaProvider schemaProvider) { SchemaProviders.Add(schemaProvider); }
            public void AddAgentRetrieval(IConnectorAgentRetrieval agentRetrieval) { AgentRetrievals.Add(agentRetrieval); }
        }

        /// <summary>What the connector engine gives a connector factory and the schema providers of a connector.</summary>
        public sealed class FactoryInformation : IMultiKeyedConnectorFactoryInformation, ISchemaProviderFactoryInformation, IOperationalConnector, IEntitySchemaConfigurationUtility
        {
            private readonly SharePointHost _Host;

            /// <summary>
            /// One object acts as factory information, schema configuration utility and operational
            /// connector, and it reaches agents and entity partitions through the host.
            /// </summary>
            public FactoryInformation(SharePointHost host, Guid connectorId, string name, HostSchema schema, XElement extended, IDictionary<string, Guid> agents)
            {
                _Host = host; ConnectorId = connectorId; DisplayName = name; Schema = schema; ExtendedConfiguration = extended; Agents = agents;
            }

            public Guid ConnectorId { get; private set; }
            public string DisplayName { get; private set; }
            public IEntitySchema Schema { get; private set; }
            public XElement ExtendedConfiguration { get; private set; }
            public IDictionary<string, Guid> Agents { get; private set; }
            public IAgentRepository AgentRepository { get { return _Host; } }
            public IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get { return _Host; } }
            public IEntitySchemaConfigurationUtility SchemaConfigurationUtility { get { return this; } }
            public IOperationalConnector OperationalConnector { get { return this; } }
            public IMultiKeyedConnector RootConnector { get; set; }

            /// <summary>
            /// The value type's enum name becomes the type text, so ValueType.Integer gives
            /// Integer, and all three flags are passed as false.
            /// </summary>
            public IEntitySchemaFieldDefinitionConfiguration GenerateFieldDefinition(ValueType valueType, string name)
            {
                return new EntitySchemaFieldDefinitionConfiguration(name, false, false, false, valueType.ToString());
            }
        }
    }
}
