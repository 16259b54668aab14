namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.IdentityBroker.Configuration;

    /// <summary>
    /// Model object for SyncChangeEntityViewInformation
    /// </summary>
    public class SyncChangeEntityViewInformation
    {
        /// <summary>
        /// Gets or sets the entity id.
        /// </summary>
        /// <value>
        /// The entity id.
        /// </value>
        public Guid EntityId { get; set; }

        /// <summary>
        /// Gets or sets the partition id.
        /// </summary>
        /// <value>
        /// The partition id.
        /// </value>
        public Guid PartitionId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [from inbound change].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [from inbound change]; otherwise, <c>false</c>.
        /// </value>
        public bool FromInboundChange { get; set; }

        /// <summary>
        /// Gets or sets the change number.
        /// </summary>
        /// <value>
        /// The change number.
        /// </value>
        public long ChangeNumber { get; set; }

        /// <summary>
        /// Gets or sets the changed fields.
        /// </summary>
        /// <value>
        /// The changed fields.
        /// </value>
        public string[] ChangedFields { get; set; }

        /// <summary>
        /// Gets or sets the entity values.
        /// </summary>
        /// <value>
        /// The entity values.
        /// </value>
        public IDictionary<AdapterEntityValueCollectionKey, string> EntityValues { get; set; }
    }
}
