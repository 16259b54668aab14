/*
 * Adds MiniProfiler timing to an ILockerEntityClient by wrapping it. The constructor holds the
 * wrapped client. Both SearchEntitiesAsync overloads open a step named after the method on the
 * ambient profiler, await the wrapped search with the same partition and search arguments, and
 * close the step when the search finishes, whether it returns or throws.
 */
namespace Elmerio.Connect.Web.Client
{
    #region Using Directives

    using System;
    using StackExchange.Profiling;
    using System.Threading;
    using System.Threading.Tasks;
    using Elmerio.Product;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;

    #endregion

    public class ProfiledLockerEntityClient : ILockerEntityClient
    {
        /// <summary>
        /// Receives every search. It is checked for null in the constructor, so it is never null
        /// afterwards.
        /// </summary>
        private readonly ILockerEntityClient _LockerEntityClient;
        #region Property Members

        private StackExchange.Profiling.MiniProfiler Profiler
        {
            get
            {
                return StackExchange.Profiling.MiniProfiler.Current;
            }
        }

        #endregion

        #region Constructors

        public ProfiledLockerEntityClient(ILockerEntityClient lockerEntityClient)
        {
            if (lockerEntityClient == null) throw new ArgumentNullException(nameof(lockerEntityClient));

            _LockerEntityClient = lockerEntityClient;
        }

        #endregion
        #region Methods

        public async Task<LockerSearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation)
        {
            using (Profiler.Step("SearchEntitiesAsync"))
            {
                // The await sits inside the using, so the step measures the complete search rather
                // than only its start. The results are returned untouched.
                return await _LockerEntityClient.SearchEntitiesAsync(partitionId, searchInformation).ConfigureAwait(false);
            }
        }

        public async Task<LockerSearchResults> SearchEntitiesAsync(Guid partitionId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            using (Profiler.Step("SearchEntitiesAsync"))
            {
                return await _LockerEntityClient.SearchEntitiesAsync(partitionId, searchInformation, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion
    }
}
