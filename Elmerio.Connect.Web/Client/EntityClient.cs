namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Entity" operations.
    /// </summary>
    public partial class EntityClient : ApiClientBase, IEntityClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public EntityClient(string baseUrl)
            : base(baseUrl, "Entity")
        {
        }

        /// <inheritdoc/>
        public Task<SearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation)
        {
            return SearchEntitiesAsync(partitionId, searchInformation, CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<SearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            return InvokeAsync<SearchResults>("SearchEntities", new Dictionary<string, object> { { "partitionId", partitionId }, { "searchInformation", searchInformation } }, cancellationToken);
        }
    }
}
