namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// A connector keyed by one or more fields: reads all entities and writes and deletes them.
    /// </summary>
    public interface IMultiKeyedConnector : IDisposable
    {
        /// <summary>Gets the key fields.</summary>
        IMultiKey<GroupedNameValueCollectionKey> Key { get; }

        /// <summary>Every entity; the state is the connector's stored values for change detection.</summary>
        IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState, CancellationToken cancellationToken);

        /// <summary>Adds an entity.</summary>
        void AddEntity(IConnectorEntity entity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>Adds entities.</summary>
        void AddEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>Updates an entity.</summary>
        void UpdateEntity(IConnectorEntity entity, IEntity originalEntity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>Updates entities.</summary>
        void UpdateEntities(IEnumerable<IConnectorEntity> entities, IEnumerable<IEntity> originalEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>Deletes an entity.</summary>
        void DeleteEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>Deletes entities.</summary>
        void DeleteEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>Deletes every entity.</summary>
        void DeleteAllEntities();
    }

    /// <summary>
    /// A connector that writes entities.
    /// </summary>
    public interface IMultiKeyedWritingConnector : IMultiKeyedConnector
    {
    }

    /// <summary>
    /// A connector that reads entities by key.
    /// </summary>
    public interface IMultiKeyedSelectiveReadingConnector : IMultiKeyedConnector
    {
        /// <summary>The entities with the keys; keys without an entity are left out.</summary>
        IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, CancellationToken cancellationToken);

        /// <summary>The entity with the key.</summary>
        IConnectorEntity GetEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId);
    }

    /// <summary>
    /// A connector that reports the keys of changed entities.
    /// </summary>
    public interface IMultiKeyedIdPollingConnector : IMultiKeyedConnector
    {
        /// <summary>The keys of the entities changed since the state was stored.</summary>
        IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> PollIdChanges(IStoredValueCollection changeState, CancellationToken cancellationToken);
    }

    /// <summary>
    /// A connector that reports changed entities.
    /// </summary>
    public interface IMultiKeyedEntityPollingConnector : IMultiKeyedConnector
    {
        /// <summary>The entities changed since the state was stored.</summary>
        IEnumerable<IConnectorEntity> PollEntityChanges(IStoredValueCollection changeState, CancellationToken cancellationToken);
    }

    /// <summary>
    /// A connector that reads by key, reports changed keys and moves an entity to a new key.
    /// </summary>
    public interface IMultiKeyedReadingConnector : IMultiKeyedSelectiveReadingConnector, IMultiKeyedIdPollingConnector
    {
        /// <summary>Moves an entity to a new key.</summary>
        void ModifyAnchor(MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey);
    }

    /// <summary>
    /// What a connector is made from.
    /// </summary>
    public interface IMultiKeyedConnectorFactoryInformation
    {
        /// <summary>Gets the connector id.</summary>
        Guid ConnectorId { get; }

        /// <summary>Gets the connector's display name.</summary>
        string DisplayName { get; }

        /// <summary>Gets the entity schema.</summary>
        IEntitySchema Schema { get; }

        /// <summary>Gets the connector's own configuration.</summary>
        XElement ExtendedConfiguration { get; }

        /// <summary>Gets the agents the connector uses, by the name the connector knows them under.</summary>
        IDictionary<string, Guid> Agents { get; }

        /// <summary>Gets the agents.</summary>
        IAgentRepository AgentRepository { get; }

        /// <summary>Gets the Identity Broker's store of the connector's entities.</summary>
        IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get; }

        /// <summary>Gets the schema field builder.</summary>
        IEntitySchemaConfigurationUtility SchemaConfigurationUtility { get; }
    }

    /// <summary>
    /// Makes connectors of one kind.
    /// </summary>
    public interface IMultiKeyedConnectorFactory
    {
        /// <summary>Gets the name configuration selects the factory by.</summary>
        string Name { get; }

        /// <summary>Gets the display name.</summary>
        string DisplayName { get; }

        /// <summary>Gets the description.</summary>
        string Description { get; }

        /// <summary>Gets the image shown for the connector kind.</summary>
        Image DefaultImage { get; }

        /// <summary>A connector.</summary>
        IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation);
    }

    /// <summary>
    /// Reads the agents an older connector configuration held inline, for the upgrade to agents.
    /// </summary>
    public interface IConnectorAgentRetrieval
    {
        /// <summary>The agent configurations, by the name the connector knows them under; empty when there are none.</summary>
        IDictionary<string, IAgentConfiguration> GetAgents(XElement extendedConfiguration);
    }

    /// <summary>
    /// Names used in connector configuration.
    /// </summary>
    public struct ConnectorConfigurationConstants
    {
        /// <summary>The connector's extended configuration element.</summary>
        public static readonly XName ExtendedConfigurationElementName = "extended";
    }

    /// <summary>
    /// Fields the Identity Broker adds to connector entities for change detection.
    /// </summary>
    public struct ChangeDetectionConstants
    {
        /// <summary>The field that holds the Identity Broker id of a connector entity.</summary>
        public static readonly GroupedNameValueCollectionKey ConnectorEntityIdBreadcrumbField = "ConnectorEntityIdBreadcrumb";
    }
}
