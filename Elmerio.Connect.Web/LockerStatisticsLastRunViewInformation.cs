namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.Plus;
    using Elmerio.Product.Plus.Configuration;

    /// <summary>
    /// Model object for LockerStatisticsLastRunViewInformation
    /// </summary>
    public class LockerStatisticsLastRunViewInformation
    {
        /// <summary>
        /// Gets or sets the locker id.
        /// </summary>
        /// <value>
        /// The locker id.
        /// </value>
        public Guid LockerId { get; set; }

        /// <summary>
        /// Gets or sets the locker statistics.
        /// </summary>
        /// <value>
        /// The locker statistics.
        /// </value>
        public ILockerStatistics LockerStatistics { get; set; }
    }
}
