/*
 * Decorates an ILinkStatisticsClient with MiniProfiler timing. The constructor captures the
 * wrapped client. Each method opens a step named after itself on the ambient profiler, awaits the
 * matching call of the wrapped client, and closes the step when that call completes. Single-link,
 * all-link and running-link statistics each have one overload with a cancellation token and one
 * without, and each pair shares a step name.
 */
namespace Elmerio.Connect.Web.Client
{
    #region Using Directives

    using System;
    using StackExchange.Profiling;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using Elmerio.Product.Plus;

    #endregion

    public class ProfiledLinkStatisticsClient : ILinkStatisticsClient
    {
        /// <summary>
        /// The wrapped client that receives every call. It is never null after construction.
        /// </summary>
        private readonly ILinkStatisticsClient _LinkStatisticsClient;
        #region Property Members

        /// <summary>
        /// Fetched anew on each call, so the step lands in whichever profiling session is current,
        /// or is skipped when there is none.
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

        public ProfiledLinkStatisticsClient(ILinkStatisticsClient linkStatisticsClient)
        {
            if (linkStatisticsClient == null) throw new ArgumentNullException(nameof(linkStatisticsClient));

            _LinkStatisticsClient = linkStatisticsClient;
        }

        #endregion
        #region Methods

        public async Task<LinkStatistics> GetLinkStatisticsAsync(Guid linkId)
        {
            using (Profiler.Step("GetLinkStatisticsAsync"))
            {
                // Awaited within the using, so the recorded step spans the full fetch, including a
                // fetch that ends in an exception.
                return await _LinkStatisticsClient.GetLinkStatisticsAsync(linkId).ConfigureAwait(false);
            }
        }

        public async Task<LinkStatistics> GetLinkStatisticsAsync(Guid linkId, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLinkStatisticsAsync"))
            {
                return await _LinkStatisticsClient.GetLinkStatisticsAsync(linkId, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The collection from the wrapped client is handed back as it is, so an empty or null
        /// result reaches the caller unchanged.
        /// </summary>
        public async Task<ObservableCollection<LinkStatistics>> GetAllLinkStatisticsAsync()
        {
            using (Profiler.Step("GetAllLinkStatisticsAsync"))
            {
                return await _LinkStatisticsClient.GetAllLinkStatisticsAsync().ConfigureAwait(false);
            }
        }

        public async Task<ObservableCollection<LinkStatistics>> GetAllLinkStatisticsAsync(CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetAllLinkStatisticsAsync"))
            {
                return await _LinkStatisticsClient.GetAllLinkStatisticsAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<ObservableCollection<LinkStatistics>> GetRunningLinkStatisticsAsync()
        {
            using (Profiler.Step("GetRunningLinkStatisticsAsync"))
            {
                return await _LinkStatisticsClient.GetRunningLinkStatisticsAsync().ConfigureAwait(false);
            }
        }

        public async Task<ObservableCollection<LinkStatistics>> GetRunningLinkStatisticsAsync(CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetRunningLinkStatisticsAsync"))
            {
                return await _LinkStatisticsClient.GetRunningLinkStatisticsAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion
    }
}
