using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenmeDor;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contract used for retrieving a partition with its schema filtered by its access contract's field access.
    /// </summary>
    /// <typeparam name="TKey">The type of partition key.</typeparam>
    /// <param name="partitionId">The ID of partition to be retried.</param>
    /// <returns>The partition if successful.</returns>
    public delegate Task<IDictionary<TKey, ZenmeDor.ValueType>> PartitionSchemaContractRetrieval<TKey>(Guid partitionId);
}
