namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "LockerEntity" operations: each operation is a POST to
    /// <c>{apiAddress}/api/LockerEntity/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LockerEntityClient : ApiClientBase, ILockerEntityClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LockerEntityClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LockerEntityClient(string baseUrl)
            : base(baseUrl, "LockerEntity")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> SearchEntitiesAsync(System.Guid partitionId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation)
        {
            return SearchEntitiesAsync(partitionId, searchInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> SearchEntitiesAsync(System.Guid partitionId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync<Elmerio.Product.Plus.LockerSearchResults>("SearchEntities", new System.Collections.Generic.Dictionary<string, object> { { "partitionId", partitionId }, { "searchInformation", searchInformation } }, cancellationToken);
        }
    }
}
