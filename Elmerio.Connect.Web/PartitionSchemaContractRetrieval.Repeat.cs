/*
 * Async lookup from a partition Guid to a dictionary of values keyed by TKey.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elmerio.Connect.Web
{
    public delegate Task<IDictionary<TKey, ZenmeDor.ValueType>> PartitionSchemaContractRetrieval<TKey>(Guid partitionId);
}
