namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// What the connector engine keeps for one connector factory: its schema providers, its agent
    /// retrievals and the schema fields every connector of it has.
    /// </summary>
    public interface IConnectorComponentRepository
    {
        /// <summary>Gets or sets the fields every connector of the factory has, or null.</summary>
        IEntitySchemaConfiguration FixedSchema { get; set; }

        /// <summary>Adds a schema provider.</summary>
        void AddSchemaProvider(ISchemaProvider schemaProvider);

        /// <summary>Adds an agent retrieval.</summary>
        void AddAgentRetrieval(IConnectorAgentRetrieval agentRetrieval);
    }

    /// <summary>
    /// The Identity Broker's connector engine, as plug-ins register with it.
    /// </summary>
    public interface IConnectorEngine
    {
        /// <summary>Registers a connector factory under its name.</summary>
        void AddConnectorFactory(IMultiKeyedConnectorFactory connectorFactory);

        /// <summary>The repository of the factory with the name.</summary>
        IConnectorComponentRepository ComponentRepository(string connectorFactoryName);
    }

    /// <summary>
    /// The key of the connector engine plug-in.
    /// </summary>
    public class ConnectorEnginePlugInKey : ElmerioEnginePlugInKeyBase<ConnectorEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ConnectorEngine"; }
        }
    }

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

    /// <summary>
    /// The version of a plug-in: the version of the assembly that holds its factory.
    /// </summary>
    public class CurrentVersion : IPlugInVersion
    {
        private readonly object _PlugInFactory;

        /// <summary>Initializes a new instance of the <see cref="CurrentVersion"/> class.</summary>
        public CurrentVersion(object plugInFactory)
        {
            if (plugInFactory == null) throw new ArgumentNullException("plugInFactory");
            _PlugInFactory = plugInFactory;
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _PlugInFactory.GetType().Assembly.GetName().Version; }
        }
    }
}

namespace ZenmeDor
{
    using System;

    /// <summary>
    /// Marks an engine plug-in factory the Identity Broker service loads, with the plug-in's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ElmerioServicePlugInAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ElmerioServicePlugInAttribute"/> class.</summary>
        public ElmerioServicePlugInAttribute(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
        }

        /// <summary>Gets the plug-in name.</summary>
        public string Name { get; private set; }
    }
}

namespace ZenmeDor.StoredValues
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The stored value collections of the Identity Broker, as one unit of work.
    /// </summary>
    public interface IStoredValuesContext : IDisposable
    {
        /// <summary>Gets the collections.</summary>
        IEnumerable<IStoredValueCollection> StoredValues { get; }

        /// <summary>Saves the changes made to the collections.</summary>
        void SubmitChanges();
    }

    /// <summary>
    /// The stored values engine: keeps state such as change tokens between runs.
    /// </summary>
    public interface IStoredValuesEngine
    {
        /// <summary>A unit of work over the stored values.</summary>
        IStoredValuesContext CreateComponent();
    }

    /// <summary>
    /// The key of the stored values engine plug-in.
    /// </summary>
    public class StoredValuesEnginePlugInKey : ElmerioEnginePlugInKeyBase<StoredValuesEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "Stored Values"; }
        }
    }

    /// <summary>
    /// The stored values engine as registered in the plug-ins.
    /// </summary>
    public class StoredValuesEngineAccessor : EngineAccessorBase<IStoredValuesEngine, StoredValuesEnginePlugInKey>, IStoredValuesEngine
    {
        /// <summary>Initializes a new instance of the <see cref="StoredValuesEngineAccessor"/> class.</summary>
        public StoredValuesEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns)
            : base(plugIns)
        {
        }

        /// <inheritdoc />
        public IStoredValuesContext CreateComponent()
        {
            return Engine.CreateComponent();
        }
    }
}
