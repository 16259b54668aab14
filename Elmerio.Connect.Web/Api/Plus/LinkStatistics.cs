namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The statistics of a link (API data contract).
    /// </summary>
    public class LinkStatistics : ILinkStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkStatistics"/> class.
        /// </summary>
        public LinkStatistics()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkStatistics"/> class for a link with no runs.
        /// </summary>
        public LinkStatistics(Guid key)
        {
            Key = key;
            AdapterToLockerBaselineRun = new LinkJobInformation();
            AdapterToLockerChangesRun = new LinkJobInformation();
            LockerToAdapterBaselineRun = new LinkJobInformation();
            LockerToAdapterChangesRun = new LinkJobInformation();
        }

        ILinkJobInformation ILinkStatistics.AdapterToLockerBaselineRun { get { return AdapterToLockerBaselineRun; } }

        ILinkJobInformation ILinkStatistics.AdapterToLockerChangesRun { get { return AdapterToLockerChangesRun; } }

        ILinkJobInformation ILinkStatistics.LockerToAdapterBaselineRun { get { return LockerToAdapterBaselineRun; } }

        ILinkJobInformation ILinkStatistics.LockerToAdapterChangesRun { get { return LockerToAdapterChangesRun; } }

        /// <summary>
        /// Gets or sets the Key.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the AdapterToLockerBaselineRun.
        /// </summary>
        public LinkJobInformation AdapterToLockerBaselineRun { get; set; }

        /// <summary>
        /// Gets or sets the AdapterToLockerChangesRun.
        /// </summary>
        public LinkJobInformation AdapterToLockerChangesRun { get; set; }

        /// <summary>
        /// Gets or sets the LockerToAdapterBaselineRun.
        /// </summary>
        public LinkJobInformation LockerToAdapterBaselineRun { get; set; }

        /// <summary>
        /// Gets or sets the LockerToAdapterChangesRun.
        /// </summary>
        public LinkJobInformation LockerToAdapterChangesRun { get; set; }

        /// <summary>
        /// Gets or sets the PendingIncomingSyncChangesCount.
        /// </summary>
        public int PendingIncomingSyncChangesCount { get; set; }

        /// <summary>
        /// Gets or sets the PendingOutgoingSyncChangesCount.
        /// </summary>
        public int PendingOutgoingSyncChangesCount { get; set; }
    }
}
