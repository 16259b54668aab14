/*
 * Wraps the API's LinkEntity search operations, each a pair of overloads where the short one adds
 * CancellationToken.None and the full one calls the inherited InvokeAsync<T> with the operation
 * name and a new argument map. Locker searches yield LockerSearchResults, and adapter searches
 * yield SearchResults.
 */
namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "LinkEntity" operations: each operation is a POST to
    /// <c>{apiAddress}/api/LinkEntity/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LinkEntityClient : ApiClientBase, ILinkEntityClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkEntityClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LinkEntityClient(string baseUrl)
            : base(baseUrl, "LinkEntity")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetConnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation)
        {
            // Forwards with CancellationToken.None, so the search cannot be cancelled through this
            // overload.
            return GetConnectedLockerEntitiesAsync(lockerId, searchInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetConnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the locker id with the SearchInformation object. GetUnconnectedLockerEntities
            // uses the same two keys and result type and differs only in its operation name.
            return InvokeAsync<Elmerio.Product.Plus.LockerSearchResults>("GetConnectedLockerEntities", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "searchInformation", searchInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetUnconnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation)
        {
            // Forwards with CancellationToken.None.
            return GetUnconnectedLockerEntitiesAsync(lockerId, searchInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetUnconnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same map as GetConnectedLockerEntities, sent to the unconnected variant.
            return InvokeAsync<Elmerio.Product.Plus.LockerSearchResults>("GetUnconnectedLockerEntities", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "searchInformation", searchInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetConnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation)
        {
            // Forwards with CancellationToken.None.
            return GetConnectedAdapterEntitiesAsync(adapterId, searchInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetConnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The adapter side is keyed by "adapterId" and reads SearchResults, not the
            // LockerSearchResults of the locker calls.
            return InvokeAsync<Elmerio.Product.IdentityBroker.SearchResults>("GetConnectedAdapterEntities", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "searchInformation", searchInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetUnconnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation)
        {
            // Forwards with CancellationToken.None.
            return GetUnconnectedAdapterEntitiesAsync(adapterId, searchInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetUnconnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same keys and result type as GetConnectedAdapterEntities; only the operation name
            // string differs.
            return InvokeAsync<Elmerio.Product.IdentityBroker.SearchResults>("GetUnconnectedAdapterEntities", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "searchInformation", searchInformation } }, cancellationToken);
        }
    }
}
