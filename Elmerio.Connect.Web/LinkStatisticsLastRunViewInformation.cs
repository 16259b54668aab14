namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.Plus;
    using Elmerio.Product.Plus.Configuration;

    /// <summary>
    /// Model object for LinkStatisticsLastRunViewInformation
    /// </summary>
    public class LinkStatisticsLastRunViewInformation
    {
        /// <summary>
        /// Gets or sets the link id.
        /// </summary>
        /// <value>
        /// The link id.
        /// </value>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [link enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [link enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool LinkEnabled { get; set; }

        /// <summary>
        /// Gets or sets the link statistics.
        /// </summary>
        /// <value>
        /// The link statistics.
        /// </value>
        public ILinkStatistics LinkStatistics { get; set; }
    }
}
