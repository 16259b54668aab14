namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.Plus;
    using Elmerio.Product.Plus.Configuration;

    /// <summary>
    /// Model object for LinkStatisticsViewInformation
    /// </summary>
    public class LinkStatisticsViewInformation
    {
        /// <summary>
        /// Gets or sets the link id.
        /// </summary>
        /// <value>
        /// The link id.
        /// </value>
        public Guid LinkId { get; set; }
        /// <summary>
        /// Gets or sets the pending incoming sync changes count.
        /// </summary>
        /// <value>
        /// The pending incoming sync changes count.
        /// </value>
        public int PendingIncomingSyncChangesCount { get; set; }
        /// <summary>
        /// Gets or sets the pending outgoing sync changes count.
        /// </summary>
        /// <value>
        /// The pending outgoing sync changes count.
        /// </value>
        public int PendingOutgoingSyncChangesCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is inline.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is inline; otherwise, <c>false</c>.
        /// </value>
        public bool IsInline { get; set; }
    }
}
