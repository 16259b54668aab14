namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A connection of an adapter entity to a locker entity (API data contract).
    /// </summary>
    public class ConnectionRemotingInformation
    {
        /// <summary>
        /// Gets or sets the link.
        /// </summary>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the adapter entity.
        /// </summary>
        public Guid AdapterEntityId { get; set; }

        /// <summary>
        /// Gets or sets the adapter partition.
        /// </summary>
        public Guid AdapterPartitionId { get; set; }

        /// <summary>
        /// Gets or sets the locker entity.
        /// </summary>
        public Guid LockerEntityId { get; set; }

        /// <summary>
        /// Gets or sets the locker partition.
        /// </summary>
        public Guid LockerPartitionId { get; set; }
    }
}
