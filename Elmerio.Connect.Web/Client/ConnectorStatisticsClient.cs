/*
 * Requests connector statistics from the Identity Broker API, and each method maps one to one onto
 * a server operation. Eight operations take a single connector Guid under the argument key "id"
 * and each returns one object of its own type, one type per kind of job. The two list operations
 * take no arguments and return ObservableCollection<ConnectorStatistics>. As in the other clients,
 * the overload without a token forwards with CancellationToken.None. The overload with a token
 * calls the inherited generic InvokeAsync with the operation name, an argument dictionary built
 * fresh on each call, and the token.
 */
namespace Elmerio.Connect.Web.Client
{
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "ConnectorStatistics" operations: each operation is a POST to
    /// <c>{apiAddress}/api/ConnectorStatistics/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class ConnectorStatisticsClient : ApiClientBase, IConnectorStatisticsClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorStatisticsClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public ConnectorStatisticsClient(string baseUrl)
            : base(baseUrl, "ConnectorStatistics")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorStatistics> GetConnectorStatisticsAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None, and every overload without a token in
            // this class follows the same pattern.
            return GetConnectorStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorStatistics> GetConnectorStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // For example, GetConnectorStatisticsAsync(g, t) sends the operation
            // "GetConnectorStatistics" with the single argument "id" set to g, and returns the
            // reply typed as ConnectorStatistics.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorStatistics>("GetConnectorStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorOperationStatistics> GetConnectorOperationStatisticsAsync(System.Guid id)
        {
            return GetConnectorOperationStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorOperationStatistics> GetConnectorOperationStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // This differs from GetConnectorStatistics only in the operation name and the result
            // type. If either is edited, both must change together, because the type argument
            // decides what the reply is returned as.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorOperationStatistics>("GetConnectorOperationStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportAllInformation> GetConnectorImportAllStatisticsAsync(System.Guid id)
        {
            return GetConnectorImportAllStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportAllInformation> GetConnectorImportAllStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // The operation name ends in "Statistics" but the result type is
            // ConnectorImportAllInformation; the operation string, not the type name, selects what
            // the server runs.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorImportAllInformation>("GetConnectorImportAllStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportChangesInformation> GetConnectorImportChangesStatisticsAsync(System.Guid id)
        {
            return GetConnectorImportChangesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportChangesInformation> GetConnectorImportChangesStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // This uses the same "id" key and pattern as the import-all call; only the operation
            // string and the result type differ.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorImportChangesInformation>("GetConnectorImportChangesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorClearEntitiesInformation> GetConnectorClearEntitiesStatisticsAsync(System.Guid id)
        {
            return GetConnectorClearEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorClearEntitiesInformation> GetConnectorClearEntitiesStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // ClearEntities, SaveEntities and DeleteEntities each pair an operation string with
            // their own result type, and all are keyed by the connector Guid under "id".
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorClearEntitiesInformation>("GetConnectorClearEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorSaveEntitiesInformation> GetConnectorSaveEntitiesStatisticsAsync(System.Guid id)
        {
            return GetConnectorSaveEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorSaveEntitiesInformation> GetConnectorSaveEntitiesStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorSaveEntitiesInformation>("GetConnectorSaveEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorDeleteEntitiesInformation> GetConnectorDeleteEntitiesStatisticsAsync(System.Guid id)
        {
            return GetConnectorDeleteEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorDeleteEntitiesInformation> GetConnectorDeleteEntitiesStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // A mismatch between this operation string and ConnectorDeleteEntitiesInformation
            // would not be caught at compile time, because the name is a plain string.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorDeleteEntitiesInformation>("GetConnectorDeleteEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ChangeDetectionJobInformation> GetConnectorChangeDetectionStatisticsAsync(System.Guid id)
        {
            return GetConnectorChangeDetectionStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ChangeDetectionJobInformation> GetConnectorChangeDetectionStatisticsAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // Here the result type, ChangeDetectionJobInformation, does not share the Connector
            // prefix of the operation name, and only this line ties the two together.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ChangeDetectionJobInformation>("GetConnectorChangeDetectionStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetAllConnectorStatisticsAsync()
        {
            return GetAllConnectorStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetAllConnectorStatisticsAsync(CancellationToken cancellationToken)
        {
            // No arguments are sent, only an empty dictionary, and the reply is a collection of
            // the same ConnectorStatistics type that GetConnectorStatistics returns for a single
            // id.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>>("GetAllConnectorStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetRunningConnectorStatisticsAsync()
        {
            // This forwards with CancellationToken.None, so the caller cannot cancel this list
            // request.
            return GetRunningConnectorStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetRunningConnectorStatisticsAsync(CancellationToken cancellationToken)
        {
            // This has the same shape as GetAllConnectorStatistics; since no filter argument is
            // sent, which entries come back depends on the operation name alone.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>>("GetRunningConnectorStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
