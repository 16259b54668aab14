namespace Elmerio.Connectors
{
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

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
}
