/*
 * Async lookup of the remoting entity schema configuration for a partition Guid.
 */
using Elmerio.Product.IdentityBroker;
using System;
using System.Threading.Tasks;

namespace Elmerio.Connect.Web
{
    public delegate Task<RemotingEntitySchemaConfiguration> PartitionSchemaRetrieval(Guid partitionId);
}
