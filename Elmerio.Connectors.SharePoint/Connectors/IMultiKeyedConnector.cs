namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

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
}
