namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// Identity Broker API data contract OriginRemotingKey: one value of one entity in one partition.
    /// </summary>
    public class OriginRemotingKey
    {
        /// <summary>
        /// Gets or sets the entity identifier.
        /// </summary>
        public Guid EntityId { get; set; }

        /// <summary>
        /// Gets or sets the partition (adapter, connector or locker) identifier.
        /// </summary>
        public Guid PartitionId { get; set; }

        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
        public string Field { get; set; }
    }
}
