namespace Elmerio.Product.Plus
{
    using System;

    /// <summary>
    /// The statistics of a link.
    /// </summary>
    public interface ILinkStatistics
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the AdapterToLockerBaselineRun.
        /// </summary>
        ILinkJobInformation AdapterToLockerBaselineRun { get; }

        /// <summary>
        /// Gets the AdapterToLockerChangesRun.
        /// </summary>
        ILinkJobInformation AdapterToLockerChangesRun { get; }

        /// <summary>
        /// Gets the LockerToAdapterBaselineRun.
        /// </summary>
        ILinkJobInformation LockerToAdapterBaselineRun { get; }

        /// <summary>
        /// Gets the LockerToAdapterChangesRun.
        /// </summary>
        ILinkJobInformation LockerToAdapterChangesRun { get; }

        /// <summary>
        /// Gets the PendingIncomingSyncChangesCount.
        /// </summary>
        int PendingIncomingSyncChangesCount { get; }

        /// <summary>
        /// Gets the PendingOutgoingSyncChangesCount.
        /// </summary>
        int PendingOutgoingSyncChangesCount { get; }
    }
}
