namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Elmerio.IdentityBroker;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.IO;
    using ZenmeDor.StoredValues;
    using ZenmeDor.Value;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The Identity Broker service's part: loads the SharePoint connector plug-in and keeps the factories,
    /// agents, stored values and connector entities it is given, in memory.
    /// </summary>
    public sealed class SharePointHost : IElmerioEnginePlugIn, IConnectorEngine, IAgentEngine, IAgentRepository, IStoredValuesEngine, IStoredValuesContext, IConnectorEntityPartitionContextFactory, IConnectorEntityPartitionContext
    {
        private readonly Dictionary<string, IMultiKeyedConnectorFactory> _ConnectorFactories = new Dictionary<string, IMultiKeyedConnectorFactory>();
        private readonly Dictionary<string, Repository> _Repositories = new Dictionary<string, Repository>();
        private readonly Dictionary<string, IAgentFactory> _AgentFactories = new Dictionary<string, IAgentFactory>();
        private readonly Dictionary<Guid, IAgent> _Agents = new Dictionary<Guid, IAgent>();

        public SharePointHost()
        {
            PlugIns = new Dictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
            {
                { SingletonBase<ConnectorEnginePlugInKey>.Instance, this },
                { SingletonBase<AgentEnginePlugInKey>.Instance, this },
                { SingletonBase<StoredValuesEnginePlugInKey>.Instance, this }
            };
            StoredValueCollections = new List<IStoredValueCollection>();
            Entities = new List<IConnectorEntity>();
            var factory = new SharePointConnectorPlugInFactory();
            var plugIn = factory.CreateComponent(new ElmerioEnginePlugInFactoryInformation<IIdentityBrokerBranding>(PlugIns, new ScheduleComposite(), new AsyncNotificationMessageServiceDecorator(new NotificationMessageService()), null));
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

        public Repository GetRepository(string factoryName) { return _Repositories[factoryName]; }

        public void AddConnectorFactory(IMultiKeyedConnectorFactory connectorFactory)
        {
            _ConnectorFactories.Add(connectorFactory.Name, connectorFactory);
            _Repositories.Add(connectorFactory.Name, new Repository());
        }

        public IConnectorComponentRepository ComponentRepository(string connectorFactoryName) { return _Repositories[connectorFactoryName]; }

        public void AddAgentFactory(IAgentFactory factory) { _AgentFactories.Add(factory.Name, factory); }

        public TAgent GetAgent<TAgent>(Guid agentId) where TAgent : IAgent { return (TAgent)_Agents[agentId]; }

        public IStoredValuesContext CreateComponent() { return this; }

        IConnectorEntityPartitionContext IConnectorEntityPartitionContextFactory.CreateComponent() { return this; }

        public void SubmitChanges() { }

        /// <summary>Makes an agent with the registered factory of the name.</summary>
        public Guid AddAgent(string factoryName, XElement extended)
        {
            var id = Guid.NewGuid();
            _Agents.Add(id, _AgentFactories[factoryName].CreateComponent(new AgentConfiguration(id, factoryName, factoryName, null, extended)));
            return id;
        }

        /// <summary>Makes a connector with the registered factory of the name, as the connector engine would.</summary>
        public IMultiKeyedConnector CreateConnector(string factoryName, HostSchema schema, XElement extended, IDictionary<string, Guid> agents, Guid connectorId)
        {
            var information = new FactoryInformation(this, connectorId, factoryName, schema, extended, agents);
            var connector = _ConnectorFactories[factoryName].CreateComponent(information);
            information.RootConnector = connector;
            LastInformation = information;
            return connector;
        }

        public FactoryInformation LastInformation { get; private set; }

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

            public IEntitySchemaFieldDefinitionConfiguration GenerateFieldDefinition(ValueType valueType, string name)
            {
                return new EntitySchemaFieldDefinitionConfiguration(name, false, false, false, valueType.ToString());
            }
        }
    }

    /// <summary>An entity schema as the Identity Broker's schema engine would give it.</summary>
    public sealed class HostSchema : IEntitySchema
    {
        private readonly List<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> _Fields = new List<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>>();

        public HostSchema(string key, params HostField[] fields)
        {
            _Fields.AddRange(fields.Select(field => new KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>(field.FieldName, field)));
            SchemaKey = new MultiKey<GroupedNameValueCollectionKey>(new GroupedNameValueCollectionKey[] { key });
        }

        public string ObjectClass { get { return "user"; } }
        public IMultiKey<GroupedNameValueCollectionKey> SchemaKey { get; private set; }
        public IEnumerable<GroupedNameValueCollectionKey> Keys { get { return _Fields.Select(pair => pair.Key); } }
        public bool ContainsKey(GroupedNameValueCollectionKey fieldName) { return _Fields.Any(pair => pair.Key.Equals(fieldName)); }
        public IEntitySchemaFieldDefinition this[GroupedNameValueCollectionKey fieldName] { get { return _Fields.First(pair => pair.Key.Equals(fieldName)).Value; } }
        public bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinition fieldDefinition)
        {
            fieldDefinition = ContainsKey(fieldName) ? this[fieldName] : null;
            return fieldDefinition != null;
        }

        public IEnumerator<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> GetEnumerator() { return _Fields.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A schema field that makes values of its type from what a connector reads.</summary>
    public sealed class HostField : IEntitySchemaFieldDefinition, IEntitySchemaValidator
    {
        public HostField(string name, ValueType valueType, bool readOnly = false)
        {
            FieldName = name; ValueType = valueType; ReadOnly = readOnly;
        }

        public GroupedNameValueCollectionKey FieldName { get; private set; }
        public ValueType ValueType { get; private set; }
        public bool MultiValued { get { return ValueType.HasFlag(ValueType.MultiValue); } }
        public bool ReadOnly { get; private set; }
        public IEntitySchemaValidator Validator { get { return this; } }
        public string Name { get { return FieldName.ValueName; } }
        public string GetAdapterInformation(string connectorName) { return string.Empty; }
        public IValue CreateValue(string value) { return CreateValue((object)value); }
        public IValue CreateValue(byte[] value) { return CreateValue((object)value); }
        public IValue CreateValue(IEnumerable<byte[]> values) { return CreateValue(values.Cast<object>()); }
        public IValue CreateValue(IEnumerable<IValue> values) { return new MultiValue<IValue>(values); }

        public IValue CreateValue(object value)
        {
            switch (ValueType & ~ValueType.MultiValue)
            {
                case ValueType.Integer: return new IntegerValue(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                case ValueType.Long: return new LongValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                case ValueType.Boolean: return new BooleanValue(value is bool ? (bool)value : bool.Parse((string)value));
                case ValueType.DateTime: return new TimestampValue(value is DateTime ? (DateTime)value : DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal));
                case ValueType.Guid: return new GuidValue(value is Guid ? (Guid)value : new Guid((string)value));
                case ValueType.DistinguishedName: return new DistinguishedNameValue((DistinguishedName)value);
                default: return new StringValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        public IValue CreateValue(IEnumerable<object> values)
        {
            if ((ValueType & ~ValueType.MultiValue) == ValueType.DistinguishedName)
            {
                return new MultiValue<DistinguishedNameValue>(values.Select(value => (DistinguishedNameValue)CreateValue(value)));
            }

            return new MultiValue<StringValue>(values.Select(value => new StringValue(Convert.ToString(value, CultureInfo.InvariantCulture))));
        }
    }

    /// <summary>Collects what a save reports as failed.</summary>
    public sealed class HostResults : ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>
    {
        public HostResults() { Failures = new List<Exception>(); }
        public List<Exception> Failures { get; private set; }
        public void SetFailed(IConnectorEntity entity, Exception exception) { Failures.Add(exception); }
        public void SetFailed(IEnumerable<IConnectorEntity> entities, Exception exception) { Failures.Add(exception); }
        public void SetFailed(MultiKeyValue<GroupedNameValueCollectionKey> key, Exception exception) { Failures.Add(exception); }
        public void SetFailed(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> keys, Exception exception) { Failures.Add(exception); }
    }

    /// <summary>
    /// What the older generation's host gives a connector factory (WSS3 is only in that generation).
    /// </summary>
    public sealed class WSS3FactoryInformation : Elmerio.Connectors.IMultiKeyedConnectorFactoryInformation, Elmerio.Connectors.IConnectorGroup
    {
        private readonly SharePointHost _Host;

        /// <summary>Initializes a new instance of the <see cref="WSS3FactoryInformation"/> class.</summary>
        public WSS3FactoryInformation(SharePointHost host, IEntitySchema schema, XElement configuration)
        {
            _Host = host; EntitySchema = schema; XmlConfiguration = configuration; ConnectorId = Guid.NewGuid();
        }

        public Guid ConnectorId { get; private set; }
        public string ConnectorName { get { return "WSS"; } }
        public string Name { get { return "SharePoint"; } }
        public IEntitySchema EntitySchema { get; private set; }
        public Elmerio.Connectors.IConnectorGroup ConnectorGroup { get { return this; } }
        public XElement XmlConfiguration { get; private set; }
        public IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get { return _Host; } }
    }
}
