/*
 * Holds one connector's configuration, statistics and next scheduled import times, keyed by
 * connector id so keyed collections can tell items apart; with no configuration the key is the
 * empty Guid.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor;
    using Elmerio.Product.IdentityBroker;

    public class ConnectorStateDescription : IKeyedItem<Guid>
    {
        public BasicConnectorInformation Configuration { get; set; }

        public ConnectorStatistics Statistics { get; set; }

        public DateTime NextPollingImport { get; set; }

        public DateTime NextGetAllImport { get; set; }

        /// <remarks>Required for the IKeyedItem implementation in order to identify distinct items.</remarks>
        public Guid Key => Configuration?.ConnectorId ?? Guid.Empty;
    }
}
