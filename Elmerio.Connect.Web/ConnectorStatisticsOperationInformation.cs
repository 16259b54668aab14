/*
 * Carries a connector's statistics snapshot to the view: the time it was taken, an entity count, a
 * running flag, and nullable details of the last error.
 */
using System;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConnectorStatisticsOperationInformation
    {
        #region Public Properties

        public DateTime SnapshotTime { get; set; }

        public int EntityCount { get; set; }

        public bool Running { get; set; }

        public DateTime? LastError { get; set; }

        public TimeSpan? LastErrorDuration { get; set; }

        public string LastErrorMessage { get; set; }

        public Guid ConnectorId { get; set; }

        #endregion
    }
}
