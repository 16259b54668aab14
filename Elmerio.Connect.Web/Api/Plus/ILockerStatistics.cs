namespace Elmerio.Product.Plus
{
    using System;

    /// <summary>
    /// The statistics of a locker.
    /// </summary>
    public interface ILockerStatistics
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the EntityCount.
        /// </summary>
        int EntityCount { get; }

        /// <summary>
        /// Gets the last update run.
        /// </summary>
        LockerUpdateInformation LastUpdateRun { get; }
    }
}
