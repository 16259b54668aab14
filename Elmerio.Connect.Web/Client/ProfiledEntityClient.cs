using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;
using ZenmeDor;

namespace Elmerio.Connect.Web.Client
{
    /// <summary>
    /// Decorator that times every IEntityClient call as a MiniProfiler step and otherwise forwards
    /// arguments and results unchanged.
    /// </summary>
    public class ProfiledEntityClient : IEntityClient
    {
        private readonly IEntityClient _DecoratedClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfiledEntityClient"/> class.
        /// </summary>
        /// <param name="decoratedClient">The wrapped client.</param>
        public ProfiledEntityClient(IEntityClient decoratedClient)
        {
            if (decoratedClient == null)
            {
                throw new ArgumentNullException(nameof(decoratedClient));
            }

            _DecoratedClient = decoratedClient;
        }

        private MiniProfiler Profiler => MiniProfiler.Current;

        /// <inheritdoc/>
        public async Task<SearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation)
        {
            using (Profiler.Step(nameof(SearchEntitiesAsync)))
            {
                return await _DecoratedClient.SearchEntitiesAsync(partitionId, searchInformation);
            }
        }

        /// <inheritdoc/>
        public async Task<SearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(SearchEntitiesAsync)))
            {
                return await _DecoratedClient.SearchEntitiesAsync(partitionId, searchInformation, cancellationToken);
            }
        }
    }
}
