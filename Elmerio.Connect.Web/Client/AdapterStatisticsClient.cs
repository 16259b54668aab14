/*
 * Reads adapter statistics from the Identity Broker API. Every method posts to the
 * "AdapterStatistics" area through ApiClientBase.InvokeAsync<T> and returns the JSON answer
 * deserialized as the requested type. The per-adapter methods all send one argument under the key
 * "id", while GetAllAdapterStatistics and GetRunningAdapterStatistics send an empty body object.
 * Each operation comes as a pair, and the overload without a token forwards
 * CancellationToken.None. The class keeps no state beyond the base address and area given to the
 * base constructor.
 */
namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenmeDor;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "AdapterStatistics" operations: each operation is a POST to
    /// <c>{apiAddress}/api/AdapterStatistics/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class AdapterStatisticsClient : ApiClientBase, IAdapterStatisticsClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterStatisticsClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public AdapterStatisticsClient(string baseUrl)
            : base(baseUrl, "AdapterStatistics")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterStatistics> GetAdapterStatisticsAsync(System.Guid id)
        {
            // This forwards CancellationToken.None, so the call waits for the server's answer or
            // for the shared HttpClient's own timeout.
            return GetAdapterStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterStatistics> GetAdapterStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Example: {"id":"<guid>"} is posted to
            // {baseUrl}/api/AdapterStatistics/GetAdapterStatistics. An empty or whitespace answer
            // yields null. A body that can't be read as AdapterStatistics raises ApiException
            // holding the raw text.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterStatistics>("GetAdapterStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterOperationStatistics> GetAdapterOperationStatisticsAsync(System.Guid id)
        {
            // The token-free form forwards CancellationToken.None, like every other short overload
            // in this class.
            return GetAdapterOperationStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterOperationStatistics> GetAdapterOperationStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The request is the same as for GetAdapterStatistics; only the operation name and the
            // result type differ. The result type decides how the answer is read: JSON properties
            // missing from the body leave their members at default values.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterOperationStatistics>("GetAdapterOperationStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportAllInformation> GetAdapterImportAllStatisticsAsync(System.Guid id)
        {
            // This forwards to the token overload with CancellationToken.None.
            return GetAdapterImportAllStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportAllInformation> GetAdapterImportAllStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // A non-2xx status such as 404 surfaces as ApiException, not as a null result. Only a
            // 2xx answer with an empty body gives null.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterImportAllInformation>("GetAdapterImportAllStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportChangesInformation> GetAdapterImportChangesStatisticsAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return GetAdapterImportChangesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportChangesInformation> GetAdapterImportChangesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The id isn't checked on the client; whatever Guid is passed is written into the body
            // as it is, and the server's answer decides the outcome.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterImportChangesInformation>("GetAdapterImportChangesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation> GetAdapterDeleteEntitiesStatisticsAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return GetAdapterDeleteEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation> GetAdapterDeleteEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Cancelling the token while the request is in flight ends the task with HttpClient's
            // cancellation exception, not with ApiException, because only status and JSON errors
            // are wrapped.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation>("GetAdapterDeleteEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation> GetAdapterUpdateEntitiesStatisticsAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return GetAdapterUpdateEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation> GetAdapterUpdateEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The headers arrive first, and the body is then read whole as a string before
            // parsing. A large statistics answer is therefore held in memory once as text.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation>("GetAdapterUpdateEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation> GetAdapterAddEntitiesStatisticsAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return GetAdapterAddEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation> GetAdapterAddEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Enum values in the answer are read through StringEnumConverter, so the server may
            // send them as names.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation>("GetAdapterAddEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation> GetAdapterClearEntitiesStatisticsAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return GetAdapterClearEntitiesStatisticsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation> GetAdapterClearEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Like the other per-adapter reads, the body carries only "id"; the operation name in
            // the URL alone selects which statistics come back.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation>("GetAdapterClearEntitiesStatistics", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetAllAdapterStatisticsAsync()
        {
            // This forwards with CancellationToken.None.
            return GetAllAdapterStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetAllAdapterStatisticsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // An empty body gives null, while a JSON empty array gives an empty
            // ObservableCollection, so callers see two different results for "no statistics".
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>>("GetAllAdapterStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetRunningAdapterStatisticsAsync()
        {
            // This forwards with CancellationToken.None.
            return GetRunningAdapterStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetRunningAdapterStatisticsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // The request has the same {} body as GetAllAdapterStatistics. The client sends no
            // filter, so the operation name is the only difference between the two.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>>("GetRunningAdapterStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
