using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>
    /// An LDAP search filter (RFC 4511 section 4.5.1) that narrows queries of entities, containers and change log items.
    /// </summary>
    public interface IFilter
    {
        /// <summary>Narrows adapter entities; the schema types decide how values compare.</summary>
        IQueryable<IAdapterEntity> ApplyFilter(IQueryable<IAdapterEntity> entities, string containerName, IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> schemaTypes);

        /// <summary>Narrows containers.</summary>
        IQueryable<IContainerMetadata> ApplyFilter(IQueryable<IContainerMetadata> containers);

        /// <summary>Narrows change log items.</summary>
        IQueryable<IChangeLogItem> ApplyFilter(IQueryable<IChangeLogItem> changeLogItems);
    }
}
