namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The statistics of a locker (API data contract).
    /// </summary>
    public class LockerStatistics
    {
        /// <summary>
        /// Gets or sets the locker.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the number of entities held.
        /// </summary>
        public long EntityCount { get; set; }
    }
}
