namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The statistics of a locker (API data contract).
    /// </summary>
    public class LockerStatistics : ILockerStatistics
    {
        /// <summary>
        /// Gets or sets the locker.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the number of entities held.
        /// </summary>
        public int EntityCount { get; set; }

        /// <summary>
        /// Gets or sets the last update of the locker.
        /// </summary>
        public LockerUpdateInformation LastUpdateRun { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LockerStatistics"/> class.
        /// </summary>
        public LockerStatistics()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LockerStatistics"/> class.
        /// </summary>
        public LockerStatistics(Guid key, int entityCount, LockerUpdateInformation lastUpdateRun)
        {
            Key = key;
            EntityCount = entityCount;
            LastUpdateRun = lastUpdateRun;
        }
    }
}
