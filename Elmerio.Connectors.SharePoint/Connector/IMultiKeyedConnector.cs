namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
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
}
