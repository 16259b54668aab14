namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Threading;
    using ZenmeDor;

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
}
