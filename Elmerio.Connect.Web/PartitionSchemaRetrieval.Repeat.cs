using IdentityBroker = Elmerio.Product.IdentityBroker;
using System;
using System.Threading.Tasks;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contract used for retrieving a partition with its schema.
    /// </summary>
    /// <param name="partitionId">The ID of partition to be retried.</param>
    /// <returns>The partition if successful.</returns>
    public delegate Task<IdentityBroker.RemotingEntitySchemaConfiguration> PartitionSchemaRetrieval(Guid partitionId);
}
