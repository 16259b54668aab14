namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The state of the scheduler (API data contract).
    /// </summary>
    public class SchedulerStateApiInfomration
    {
        /// <summary>
        /// Gets or sets the scheduler state.
        /// </summary>
        public ZenmeDor.SchedulerState State { get; set; }
    }
}
