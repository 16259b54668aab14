using System;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A container to add.</summary>
    public class Container
    {
        /// <summary>The id.</summary>
        public Guid ContainerId { get; set; }
        /// <summary>When it was created.</summary>
        public DateTime CreatedTime { get; set; }
        /// <summary>Its DN.</summary>
        public DistinguishedName DN { get; set; }
        /// <summary>When it was changed.</summary>
        public DateTime ModifiedTime { get; set; }
        /// <summary>The adapter it belongs to.</summary>
        public Guid PartitionId { get; set; }
        /// <summary>Whether the adapter needs it.</summary>
        public bool Required { get; set; }
    }
}
