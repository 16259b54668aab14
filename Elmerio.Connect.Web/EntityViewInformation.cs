/*
 * View model for one entity in a partition, holding its ids, distinguished name, timestamps,
 * display values and schema, plus an explore depth and parent partition and view name.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class EntityViewInformation
    {
        public Guid PartitionId { get; set; }

        public Guid EntityId { get; set; }

        public IDictionary<AdapterEntityValueCollectionKey, string> EntityDisplayValues { get; set; }

        public string EntityDn { get; set; }

        /// <summary>
        /// Both timestamps are nullable, so a missing time is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? EntityCreatedTime { get; set; }

        public DateTime? EntityModifiedTime { get; set; }

        /// <summary>
        /// A value containing the schema associated with the entity.
        /// </summary>
        public RemotingEntitySchemaConfiguration Schema { get; set; }

        public int ExploreDepth { get; set; }

        public Guid ParentPartitionId { get; set; }

        public string ParentViewName { get; set; }
    }
}
