namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

    /// <summary>
    /// The key of one entity in the connector API of the older generation, which WSS3Connector and its factory
    /// are written against: its key values, without a key type, equal when the values are equal.
    /// </summary>
    public class MultiKeyValue : IEquatable<MultiKeyValue>
    {
        /// <summary>Initializes a new instance of the <see cref="MultiKeyValue"/> class.</summary>
        public MultiKeyValue(IEnumerable<IValue> keyValues)
        {
            if (keyValues == null) throw new ArgumentNullException("keyValues");
            KeyValues = keyValues.ToList();
        }

        /// <summary>Gets the key values, in key order.</summary>
        public IList<IValue> KeyValues { get; private set; }

        /// <inheritdoc />
        public bool Equals(MultiKeyValue other)
        {
            return other != null && KeyValues.SequenceEqual(other.KeyValues);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as MultiKeyValue);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return KeyValues.Aggregate(17, (hash, value) => (hash * 31) + (value == null ? 0 : value.GetHashCode()));
        }
    }

    /// <summary>
    /// A group of connectors.
    /// </summary>
    public interface IConnectorGroup
    {
        /// <summary>Gets the group name.</summary>
        string Name { get; }
    }

    /// <summary>
    /// A connector of the older generation.
    /// </summary>
    public interface IMultiKeyedConnector : IDisposable
    {
        /// <summary>Gets the connector id.</summary>
        Guid ConnectorId { get; }

        /// <summary>Gets the connector name.</summary>
        string Name { get; }

        /// <summary>Gets the entity schema.</summary>
        IEntitySchema Schema { get; }

        /// <summary>Gets the connector group.</summary>
        IConnectorGroup ConnectorGroup { get; }

        /// <summary>Gets the key fields.</summary>
        IMultiKey<GroupedNameValueCollectionKey> Key { get; }

        /// <summary>Gets a value indicating whether the connector supports transactions.</summary>
        bool SupportsTransactions { get; }

        /// <summary>Every entity.</summary>
        IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState);

        /// <summary>Deletes every entity.</summary>
        void DeleteAllEntities();
    }

    /// <summary>
    /// A connector of the older generation that reads by key, writes and deletes.
    /// </summary>
    public interface IMultiKeyedReadingWritingAndDeletingConnector : IMultiKeyedConnector
    {
        /// <summary>The entity with the key, or null.</summary>
        IConnectorEntity GetEntity(MultiKeyValue entityId);

        /// <summary>The entities with the keys; keys without an entity are left out.</summary>
        IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds);

        /// <summary>Saves an entity.</summary>
        void SaveEntity(IConnectorEntity entity);

        /// <summary>Saves entities.</summary>
        void SaveEntities(IEnumerable<IConnectorEntity> entities);

        /// <summary>Deletes an entity.</summary>
        void DeleteEntity(MultiKeyValue entityId);

        /// <summary>Deletes entities.</summary>
        void DeleteEntities(IEnumerable<MultiKeyValue> entityIds);
    }

    /// <summary>
    /// What an older-generation connector is made from.
    /// </summary>
    public interface IMultiKeyedConnectorFactoryInformation
    {
        /// <summary>Gets the connector id.</summary>
        Guid ConnectorId { get; }

        /// <summary>Gets the connector name.</summary>
        string ConnectorName { get; }

        /// <summary>Gets the entity schema.</summary>
        IEntitySchema EntitySchema { get; }

        /// <summary>Gets the connector group.</summary>
        IConnectorGroup ConnectorGroup { get; }

        /// <summary>Gets the connector's XML configuration.</summary>
        XElement XmlConfiguration { get; }

        /// <summary>Gets the Identity Broker's store of the connector's entities.</summary>
        IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get; }
    }

    /// <summary>
    /// Makes older-generation connectors of one kind.
    /// </summary>
    public interface IMultiKeyedConnectorFactory
    {
        /// <summary>A connector.</summary>
        IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation);
    }
}
