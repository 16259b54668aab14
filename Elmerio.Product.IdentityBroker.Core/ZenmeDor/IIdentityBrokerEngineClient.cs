using System;
using System.Collections.Generic;
using Elmerio.Notification;

using Elmerio.Product.IdentityBroker;

namespace ZenmeDor
{
    /// <summary>
    /// Provides methods to read from the Identity Broker.
    /// </summary>
    public interface IIdentityBrokerEngineClient : IRemotingNotificationSerializationCollector
    {
        /// <summary>
        /// Get the connector configuration from the remote system.
        /// </summary>
        /// <returns>The connector's xml configuration.</returns>
        string GetConnectorConfiguration();

        /// <summary>
        /// Set the configuration of the connector.
        /// </summary>
        /// <param name="configuration">The configuration for the connector</param>
        void SetConnectorConfiguration(string configuration);

        /// <summary>
        /// Get the adapter configuration from the remote system.
        /// </summary>
        /// <returns>A list of adapter configurations.</returns>
        IAdapterRemotingConfiguration[] GetAdapters();

        /// <summary>
        /// Get the unique id associated with the connector configuration.
        /// </summary>
        /// <returns>The configuration id of the connector configuration.</returns>
        Guid GetConnectorConfigurationId();

        /// <summary>
        /// Get the unique id associated with the data returned by GetAdapters.
        /// </summary>
        /// <remarks>
        /// The local connector host should store this value in its configuration file so that when it starts up 
        /// it can later compare to the value returned to see if the schema has been changed since last time it ran.
        /// </remarks>
        /// <returns>The configuration id of the Adapter configuration.</returns>
        Guid GetAdapterConfigurationId();

        /// <summary>
        /// Test the connection to the connector.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the connection can be successfully established;
        /// otherwise <c>false</c>
        /// </returns>
        bool TestConnection();

        /// <summary>
        /// Gets the adapter entities.
        /// </summary>
        /// <param name="adapterId">The adapter identifier.</param>
        /// <returns></returns>
        IEnumerable<IAdapterEntity> GetAdapterEntities(Guid adapterId);

        /// <summary>
        /// Runs the changes detection.
        /// </summary>
        /// <param name="connectorId">The connector id.</param>
        void RunChangesDetection(Guid connectorId);

        /// <summary>
        /// Imports all.
        /// </summary>
        /// <param name="connectorId">The connector id.</param>
        void ImportAll(Guid connectorId);

        /// <summary>
        /// Clears an individual connector.
        /// </summary>
        /// <param name="connectorId">The connector id.</param>
        void ClearConnector(Guid connectorId);

        /// <summary>
        /// Clears all the connectors.
        /// </summary>
        void ClearAllConnectors();

        /// <summary>
        /// Gets the current service processes.
        /// </summary>
        /// <returns></returns>
        IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses();
    }
}
