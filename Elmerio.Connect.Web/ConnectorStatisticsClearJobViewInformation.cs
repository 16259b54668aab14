using System;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Adds scheduler state and the owning connector to the clear-job view.
    /// </summary>
    public class ConnectorStatisticsClearJobViewInformation : StatisticsClearJobViewInformation
    {
        /// <summary>
        /// Gets the state of the scheduler.
        /// </summary>
        public SchedulerState SchedulerState { get; set; }

        /// <summary>
        /// Gets the enabled state of the scheduler.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets the connector key to which the statistics are related.
        /// </summary>
        public Guid ConnectorId { get; set; }
    }
}
