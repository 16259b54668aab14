namespace Elmerio.Connect.Web.Client
{
    using System.Threading.Tasks;

    /// <summary>
    /// The connector operations the pages start: an import of all entities, a poll for changes, switching a timing on or off and applying a schema provider.
    /// </summary>
    public partial interface IConnectorClient
    {
        /// <summary>
        /// Starts an import of all entities of a connector.
        /// </summary>
        /// <param name="id">The id.</param>
        Task StartImportAllAsync(System.Guid id);

        /// <summary>
        /// Starts an import of all entities of a connector.
        /// </summary>
        /// <param name="id">The id.</param>
        Task StartImportAllAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Starts a poll for changes of a connector.
        /// </summary>
        /// <param name="id">The id.</param>
        Task StartPollChangesAsync(System.Guid id);

        /// <summary>
        /// Starts a poll for changes of a connector.
        /// </summary>
        /// <param name="id">The id.</param>
        Task StartPollChangesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Enables or disables one get all entities timing of a connector.
        /// </summary>
        /// <param name="connectorId">The connectorId.</param>
        /// <param name="timingId">The timingId.</param>
        /// <param name="enabled">The enabled.</param>
        Task ToggleGetAllEntitiesTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled);

        /// <summary>
        /// Enables or disables one get all entities timing of a connector.
        /// </summary>
        /// <param name="connectorId">The connectorId.</param>
        /// <param name="timingId">The timingId.</param>
        /// <param name="enabled">The enabled.</param>
        Task ToggleGetAllEntitiesTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Enables or disables one polling timing of a connector.
        /// </summary>
        /// <param name="connectorId">The connectorId.</param>
        /// <param name="timingId">The timingId.</param>
        /// <param name="enabled">The enabled.</param>
        Task TogglePollingTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled);

        /// <summary>
        /// Enables or disables one polling timing of a connector.
        /// </summary>
        /// <param name="connectorId">The connectorId.</param>
        /// <param name="timingId">The timingId.</param>
        /// <param name="enabled">The enabled.</param>
        Task TogglePollingTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Works out how the schema of a schema provider merges with the schema of a connector, without applying it.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="providerName">The providerName.</param>
        Task<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult> SchemaProviderMergeResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName);

        /// <summary>
        /// Works out how the schema of a schema provider merges with the schema of a connector, without applying it.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="providerName">The providerName.</param>
        Task<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult> SchemaProviderMergeResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Applies the chosen fields of a schema provider to a connector.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="providerName">The providerName.</param>
        /// <param name="appliedFields">The appliedFields.</param>
        Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Collections.Generic.IEnumerable<string> appliedFields);

        /// <summary>
        /// Applies the chosen fields of a schema provider to a connector.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="providerName">The providerName.</param>
        /// <param name="appliedFields">The appliedFields.</param>
        Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Collections.Generic.IEnumerable<string> appliedFields, System.Threading.CancellationToken cancellationToken);
    }
}
