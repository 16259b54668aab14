using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An adapter: a typed store of entities.</summary>
    public interface IAdapter
    {
        /// <summary>The schema of its entities.</summary>
        IEntitySchema Schema { get; }

        /// <summary>The object class of its entities.</summary>
        string ObjectClass { get; }

        /// <summary>The partition (adapter) id.</summary>
        Guid Partition { get; }

        /// <summary>The DN template.</summary>
        IDistinguishedNameTemplate DistinguishedNameTemplate { get; }

        /// <summary>The field configurations, keyed like the schema.</summary>
        IDictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration> GetAdapterSchemaConfiguration();

        /// <summary>Its data.</summary>
        IAdapterContext GetContext();

        /// <summary>Adds an entity.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> AddEntityAsync(IAdapterEntity entity);

        /// <summary>Adds entities.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> AddEntitiesAsync(IEnumerable<IAdapterEntity> entities);

        /// <summary>Updates an entity.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> UpdateEntityAsync(IAdapterEntity entity);

        /// <summary>Updates entities.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> UpdateEntitiesAsync(IEnumerable<IAdapterEntity> entities);

        /// <summary>Deletes an entity.</summary>
        Task<ISaveKeyedResultsReport<Guid>> DeleteEntityAsync(Guid entityId);

        /// <summary>Deletes entities.</summary>
        Task<ISaveKeyedResultsReport<Guid>> DeleteEntitiesAsync(IEnumerable<Guid> entityIds);

        /// <summary>Sets an entity's password.</summary>
        Task SetPasswordAsync(Guid entityId, string password);

        /// <summary>Changes an entity's password, checking the current one.</summary>
        Task ChangePasswordAsync(Guid entityId, string currentPassword, string newPassword);
    }
}
