/*
 * Wraps another ILinkEntityClient so that each call to it is timed as a named MiniProfiler step.
 * The constructor stores the wrapped client. Each method opens a step on the ambient current
 * profiler, awaits the same-named method of the wrapped client with the same arguments, and closes
 * the step once that call has finished. Results and exceptions pass through unchanged, and no
 * state is shared between calls.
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

    public class ProfiledLinkEntityClient : ILinkEntityClient
    {
        /// <summary>
        /// The wrapped client that does the actual work. It is set once in the constructor and is
        /// never null afterwards.
        /// </summary>
        private readonly ILinkEntityClient _LinkEntityClient;
        #region Property Members

        /// <summary>
        /// Read on every call rather than cached, because MiniProfiler.Current is the ambient
        /// profiler of whatever operation is running at that moment. It can be null when no
        /// profiling session is active.
        /// </summary>
        private StackExchange.Profiling.MiniProfiler Profiler
        {
            get
            {
                return StackExchange.Profiling.MiniProfiler.Current;
            }
        }

        #endregion

        #region Constructors

        public ProfiledLinkEntityClient(ILinkEntityClient linkEntityClient)
        {
            // Rejects null up front, so a misconfigured wrapper fails when it is built and not on
            // its first call.
            if (linkEntityClient == null) throw new ArgumentNullException(nameof(linkEntityClient));

            _LinkEntityClient = linkEntityClient;
        }

        #endregion
        #region Methods

        public async Task<LockerSearchResults> GetConnectedLockerEntitiesAsync(Guid lockerId, SearchInformation searchInformation)
        {
            // Step is an extension method, so it can be called even when Profiler is null. In that
            // case it yields null, and the using block has nothing to dispose. Both overloads use
            // the same step name, so a profile does not tell the cancellable and non-cancellable
            // calls apart.
            using (Profiler.Step("GetConnectedLockerEntitiesAsync"))
            {
                // Awaiting inside the using keeps the step open until the wrapped task completes,
                // so the timing covers the whole call. Returning the task without awaiting it
                // would close the step as soon as the call had started. If the wrapped call
                // throws, the step is still disposed before the exception propagates.
                // ConfigureAwait(false) avoids resuming on the captured context.
                return await _LinkEntityClient.GetConnectedLockerEntitiesAsync(lockerId, searchInformation).ConfigureAwait(false);
            }
        }

        public async Task<LockerSearchResults> GetConnectedLockerEntitiesAsync(Guid lockerId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            // The token is passed straight through. A cancellation surfaces as the wrapped
            // client's exception, after the step has been closed.
            using (Profiler.Step("GetConnectedLockerEntitiesAsync"))
            {
                return await _LinkEntityClient.GetConnectedLockerEntitiesAsync(lockerId, searchInformation, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<LockerSearchResults> GetUnconnectedLockerEntitiesAsync(Guid lockerId, SearchInformation searchInformation)
        {
            using (Profiler.Step("GetUnconnectedLockerEntitiesAsync"))
            {
                return await _LinkEntityClient.GetUnconnectedLockerEntitiesAsync(lockerId, searchInformation).ConfigureAwait(false);
            }
        }

        public async Task<LockerSearchResults> GetUnconnectedLockerEntitiesAsync(Guid lockerId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetUnconnectedLockerEntitiesAsync"))
            {
                return await _LinkEntityClient.GetUnconnectedLockerEntitiesAsync(lockerId, searchInformation, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Adapter lookups return SearchResults rather than the LockerSearchResults of the locker
        /// lookups, but they are wrapped in the same way.
        /// </summary>
        public async Task<SearchResults> GetConnectedAdapterEntitiesAsync(Guid adapterId, SearchInformation searchInformation)
        {
            using (Profiler.Step("GetConnectedAdapterEntitiesAsync"))
            {
                return await _LinkEntityClient.GetConnectedAdapterEntitiesAsync(adapterId, searchInformation).ConfigureAwait(false);
            }
        }

        public async Task<SearchResults> GetConnectedAdapterEntitiesAsync(Guid adapterId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetConnectedAdapterEntitiesAsync"))
            {
                return await _LinkEntityClient.GetConnectedAdapterEntitiesAsync(adapterId, searchInformation, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<SearchResults> GetUnconnectedAdapterEntitiesAsync(Guid adapterId, SearchInformation searchInformation)
        {
            using (Profiler.Step("GetUnconnectedAdapterEntitiesAsync"))
            {
                return await _LinkEntityClient.GetUnconnectedAdapterEntitiesAsync(adapterId, searchInformation).ConfigureAwait(false);
            }
        }

        public async Task<SearchResults> GetUnconnectedAdapterEntitiesAsync(Guid adapterId, SearchInformation searchInformation, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetUnconnectedAdapterEntitiesAsync"))
            {
                return await _LinkEntityClient.GetUnconnectedAdapterEntitiesAsync(adapterId, searchInformation, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion
    }
}
