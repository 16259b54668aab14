namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Searches the entities of an adapter or connector partition.
    /// </summary>
    public interface IEntityClient
    {
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<SearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<SearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation, CancellationToken cancellationToken);
    }
}
