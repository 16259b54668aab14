using System;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using Newtonsoft.Json;
using Elmerio.Connect.Web.Client;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines the view information for the operation statistics of an adapter.
    /// </summary>
	public class AdapterOperationStatisticsViewInformation
    {
        /// <summary>
        /// Gets or sets the adapter id that the stats are based on.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the snapshot time.
        /// </summary>
        public DateTime SnapshotTime { get; set; }

        /// <summary>
        /// Gets or sets the entity count.
        /// </summary>
        public int EntityCount { get; set; }

        /// <summary>
        /// Gets or sets the pending change count.
        /// </summary>
        public int PendingChanges { get; set; }

        /// <summary>
        /// Gets or sets the running state.
        /// </summary>
        public bool Running { get; set; }

        /// <summary>
        /// Gets or sets the last error.
        /// </summary>
        public DateTime? LastError { get; set; }

        /// <summary>
        /// Gets or sets the last error duration.
        /// </summary>
        public TimeSpan? LastErrorDuration { get; set; }

        /// <summary>
        /// Gets or sets the last error message.
        /// </summary>
        public string LastErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the inline state.
        /// </summary>
        /// <value>The inline state.</value>
        public bool IsInLine { get; set; }
    }
}
