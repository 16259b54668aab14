/*
 * Per-connector statistics view model keyed by a Guid through IKeyedItem, with flags telling the
 * view which connector operations are supported.
 */
using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConnectorStatisticsViewInformation : IKeyedItem<Guid>
    {
        #region Public Properties

        public bool ConnectorSupportsDeleting { get; set; }

        public bool ConnectorSupportsSaving { get; set; }

        public bool ConnectorSupportsPolling { get; set; }

        public Guid Key { get; set; }

        public bool Enabled { get; set; }

        #endregion
    }
}
