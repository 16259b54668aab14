namespace Elmerio.Product.Plus
{
    using System;

    /// <summary>
    /// The statistics of one synchronisation job of a link.
    /// </summary>
    public interface ILinkJobInformation
    {
        /// <summary>
        /// Gets the Started.
        /// </summary>
        DateTime? Started { get; }

        /// <summary>
        /// Gets the Completed.
        /// </summary>
        DateTime? Completed { get; }

        /// <summary>
        /// Gets the Duration.
        /// </summary>
        TimeSpan? Duration { get; }

        /// <summary>
        /// Gets the Running.
        /// </summary>
        bool Running { get; }

        /// <summary>
        /// Gets the Errored.
        /// </summary>
        DateTime? Errored { get; }

        /// <summary>
        /// Gets the ErrorMessage.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Gets the TotalCount.
        /// </summary>
        long TotalCount { get; }

        /// <summary>
        /// Gets the DelayedCount.
        /// </summary>
        long DelayedCount { get; }

        /// <summary>
        /// Gets the DeniedCount.
        /// </summary>
        long DeniedCount { get; }

        /// <summary>
        /// Gets the IncompleteCount.
        /// </summary>
        long IncompleteCount { get; }
    }
}
