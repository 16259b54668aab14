/*
 * Adapts an IIdentityBrokerEngineNotificationCollector to the IIdentityBrokerEngineClient
 * interface by forwarding each call to the single collector supplied at construction. Nearly every
 * method passes its arguments and its result through unchanged. No call is wrapped, so any
 * exception from the collector reaches the caller as it is. The one method that transforms its
 * result is GetAdapterEntities: the collector contract returns a raw Stream for that operation,
 * and the client turns it back into entity objects.
 */
using System;
using System.Collections.Generic;
using Elmerio.Notification;

using Elmerio.Product.IdentityBroker;

namespace ZenmeDor
{
    /// <summary>
    ///     Provides functionality to read from the Identity Broker
    /// </summary>
    public class IdentityBrokerEngineClient : IIdentityBrokerEngineClient
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, which is why the forwarding
        /// methods do no null checks of their own.
        /// </summary>
        private readonly IIdentityBrokerEngineNotificationCollector _Collector;

        /// <summary>
        ///     Initializes a new instance of the <see cref="IdentityBrokerEngineClient" /> class.
        /// </summary>
        /// <param name="collector">The collector.</param>
        public IdentityBrokerEngineClient(IIdentityBrokerEngineNotificationCollector collector)
        {
            if (collector == null)
            {
                throw new ArgumentNullException("collector");
            }

            _Collector = collector;
        }

        #region IIdentityBrokerEngineClient Members

        /// <summary>
        ///     Collect a remoting notification.
        /// </summary>
        /// <param name="remotingClientId">
        ///     The remotingClientId for which the notifications are being collected.
        /// </param>
        /// <returns>An array of constucted notification, in their serialized form.</returns>
        public byte[][] CollectRemotingNotifications(Guid remotingClientId)
        {
            // Satisfies the base interface that both this client and the collector inherit, so
            // notification polling goes straight through with no decoding here.
            return _Collector.CollectRemotingNotifications(remotingClientId);
        }

        #endregion

        #region IIdentityBrokerEngineClient Members

        /// <summary>
        ///     Get the connector configuration from the remote system.
        /// </summary>
        /// <returns>The connector's xml configuration.</returns>
        public string GetConnectorConfiguration()
        {
            // Returns the configuration text exactly as the collector supplies it; nothing here
            // parses or caches it.
            return _Collector.GetConnectorConfiguration();
        }

        /// <summary>
        ///     Set the configuration of the connector.
        /// </summary>
        /// <param name="configuration">The configuration for the connector</param>
        public void SetConnectorConfiguration(string configuration)
        {
            // The configuration is passed on unchecked, so any validation of it is left to the
            // collector.
            _Collector.SetConnectorConfiguration(configuration);
        }

        /// <summary>
        ///     Get the adapter configuration from the remote system.
        /// </summary>
        /// <returns>An an adapter configuration.</returns>
        public IAdapterRemotingConfiguration[] GetAdapters()
        {
            // Returns the collector's array instance itself rather than a copy, so a caller that
            // changes it changes that same array.
            return _Collector.GetAdapters();
        }

        /// <summary>
        ///     Get the unique id associated with the connector configuration.
        /// </summary>
        /// <returns>The configuration id of the connector configuration.</returns>
        public Guid GetConnectorConfigurationId()
        {
            return _Collector.GetConnectorConfigurationId();
        }

        /// <summary>
        ///     Get the unique id associated with the data returned by GetAdapters.
        /// </summary>
        /// <returns>The configuration id of the Adapter configuration.</returns>
        public Guid GetAdapterConfigurationId()
        {
            return _Collector.GetAdapterConfigurationId();
        }

        /// <summary>
        ///     Test the connection to the connector.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if the connection can be successfully established;
        ///     otherwise <c>false</c>
        /// </returns>
        public bool TestConnection()
        {
            // Both a false result and an exception come from the collector; this method adds no
            // fallback of its own.
            return _Collector.TestConnection();
        }


        /// <summary>
        /// Gets the adapter entities.
        /// </summary>
        /// <param name="adapterId">The adapter identifier.</param>
        /// <returns></returns>
        public IEnumerable<IAdapterEntity> GetAdapterEntities(Guid adapterId)
        {
            // The collector contract declares a Stream for this operation, while the client
            // interface declares entities, so this is the only method that converts the result it
            // receives.
            var stream = _Collector.GetAdapterEntities(adapterId);
            // ReadMessage rebuilds the entities from the stream, with AdapterEntity as the
            // concrete type behind each IAdapterEntity; this method does not dispose the stream.
            return EnumerableStreamWriter<IAdapterEntity, AdapterEntity>.ReadMessage(stream);
        }

        /// <summary>
        /// Runs the changes detection.
        /// </summary>
        /// <param name="connectorId">The connector id.</param>
        public void RunChangesDetection(Guid connectorId)
        {
            // The connector id is forwarded without checks, so Guid.Empty also reaches the
            // collector.
            _Collector.RunChangesDetection(connectorId);
        }

        /// <summary>
        /// Imports all.
        /// </summary>
        /// <param name="connectorId">The connector id.</param>
        public void ImportAll(Guid connectorId)
        {
            _Collector.ImportAll(connectorId);
        }

        /// <summary>
        /// Clears an individual connector.
        /// </summary>
        /// <param name="connectorId">The connector id.</param>
        public void ClearConnector(Guid connectorId)
        {
            _Collector.ClearConnector(connectorId);
        }

        /// <summary>
        /// Clears all the connectors.
        /// </summary>
        public void ClearAllConnectors()
        {
            // Takes no id and acts on every connector in one call, unlike ClearConnector.
            _Collector.ClearAllConnectors();
        }

        /// <summary>
        ///     Gets the current service processes.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            // The sequence is returned as the collector produced it, so if it is lazily evaluated,
            // enumeration happens after this call has returned.
            return _Collector.GetCurrentServiceProcesses();
        }

        #endregion
    }
}
