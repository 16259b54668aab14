/*
 * Adds to ConnectorClient the calls that start an import or a change poll and switch a
 * get-all-entities or polling timing on or off. It also adds calls that preview a schema provider
 * merge and apply a provider with a chosen set of fields. Each token-less overload forwards
 * CancellationToken.None, and each full overload builds a fresh dictionary of named arguments for
 * InvokeAsync. As a partial class, these methods share the constructor and the "Connector"
 * controller set in the other part.
 */
namespace Elmerio.Connect.Web.Client
{
    using System.Threading.Tasks;

    /// <summary>
    /// The calls of the connector operations the pages start: an import of all entities, a poll for changes, switching a timing on or off and applying a schema provider.
    /// </summary>
    public partial class ConnectorClient
    {
        /// <inheritdoc/>
        public Task StartImportAllAsync(System.Guid id)
        {
            return StartImportAllAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task StartImportAllAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The operation name is "StartImportAll", not the "ImportAll" of the other part,
            // though both send a single "id" key. The non-generic InvokeAsync is used because no
            // result is read.
            return InvokeAsync("StartImportAll", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task StartPollChangesAsync(System.Guid id)
        {
            return StartPollChangesAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task StartPollChangesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync("StartPollChanges", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ToggleGetAllEntitiesTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled)
        {
            return ToggleGetAllEntitiesTimingEnabledAsync(connectorId, timingId, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ToggleGetAllEntitiesTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // Both toggle calls send the same three keys. Only the operation string decides
            // whether a get-all-entities or a polling timing is switched for the same connectorId
            // and timingId.
            return InvokeAsync("ToggleGetAllEntitiesTimingEnabled", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "timingId", timingId }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task TogglePollingTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled)
        {
            return TogglePollingTimingEnabledAsync(connectorId, timingId, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task TogglePollingTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync("TogglePollingTimingEnabled", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "timingId", timingId }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult> SchemaProviderMergeResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName)
        {
            return SchemaProviderMergeResultAsync(id, providerName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult> SchemaProviderMergeResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Threading.CancellationToken cancellationToken)
        {
            // Unlike ApplySchemaProvider, this reads a reply, typed as
            // SchemaConfigurationMergeResult, for the same id and providerName pair.
            return InvokeAsync<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult>("SchemaProviderMergeResult", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "providerName", providerName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Collections.Generic.IEnumerable<string> appliedFields)
        {
            return ApplySchemaProviderAsync(id, providerName, appliedFields, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Collections.Generic.IEnumerable<string> appliedFields, System.Threading.CancellationToken cancellationToken)
        {
            // Shares the operation name "ApplySchemaProvider" with the two-argument overload in
            // the other part. This one adds the appliedFields key, so the two requests differ only
            // by that entry.
            return InvokeAsync("ApplySchemaProvider", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "providerName", providerName }, { "appliedFields", appliedFields } }, cancellationToken);
        }
    }
}
