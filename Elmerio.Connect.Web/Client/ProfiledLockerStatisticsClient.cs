using StackExchange.Profiling;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web.Client
{
    /// <summary>
    /// Decorates <see cref="ILockerStatisticsClient"/> with profiling functionality.
    /// </summary>
    public class ProfiledLockerStatisticsClient : ILockerStatisticsClient
    {
        #region Fields
        /// <summary>
        /// The decorated client; every call is forwarded to it unchanged, so results and exceptions
        /// come from it alone.
        /// </summary>
        private readonly ILockerStatisticsClient _LockerStatisticsClient;
        #endregion

        #region Properties
        /// <summary>
        /// Read on each call rather than cached, so every step lands on the profiler of the request
        /// that is current at the time.
        /// </summary>
        private MiniProfiler Profiler => MiniProfiler.Current; // it's ok if this is null
        #endregion

        #region Constructors
        /// <summary>
        /// Default <see cref="ProfiledLockerStatisticsClient"/> class constructor.
        /// </summary>
        /// <param name="lockerStatisticsClient">The client to decorate.</param>
        public ProfiledLockerStatisticsClient(ILockerStatisticsClient lockerStatisticsClient)
        {
            // Rejecting null here means the forwarding methods never need to check the inner
            // client.
            if (lockerStatisticsClient == null) throw new ArgumentNullException(nameof(lockerStatisticsClient));
            _LockerStatisticsClient = lockerStatisticsClient;
        }
        #endregion

        /// <summary>
        /// Gets the locker statistics on the specified locker.
        /// </summary>
        /// <param name="lockerId">The ID of the locker.</param>
        /// <returns>The locker's statistics.</returns>
        public async Task<LockerStatistics> GetLockerStatisticsAsync(Guid lockerId)
        {
            // MiniProfiler's Step extension returns null when the profiler is null, and a using
            // block accepts a null resource, so the call still runs without profiling.
            using (Profiler.Step("GetLockerStatisticsAsync"))
            {
                // The await must stay inside the using block; returning the task without awaiting
                // would close the step before the remote call finishes.
                return await _LockerStatisticsClient.GetLockerStatisticsAsync(lockerId)
                      .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the locker statistics on the specified locker.
        /// </summary>
        /// <param name="lockerId">The ID of the locker.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> on which to await.</param>
        /// <returns>The locker's statistics.</returns>
        public async Task<LockerStatistics> GetLockerStatisticsAsync(Guid lockerId, CancellationToken cancellationToken)
        {
            // Uses the same step name as the overload without a token, so both appear as one
            // operation in the timings.
            using (Profiler.Step("GetLockerStatisticsAsync"))
            {
                return await _LockerStatisticsClient.GetLockerStatisticsAsync(lockerId, cancellationToken)
                      .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets all locker statistics on all lockers.
        /// </summary>
        /// <returns>All locker statistics.</returns>
        public async Task<ObservableCollection<LockerStatistics>> GetAllLockerStatisticsAsync()
        {
            using (Profiler.Step("GetAllLockerStatisticsAsync"))
            {
                return await _LockerStatisticsClient.GetAllLockerStatisticsAsync()
                      .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets all locker statistics on all lockers.
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> on which to await.</param>
        /// <returns>All locker statistics.</returns>
        public async Task<ObservableCollection<LockerStatistics>> GetAllLockerStatisticsAsync(
            CancellationToken cancellationToken)
        {
            // Cancellation is left to the inner client; the step is still disposed when the
            // awaited task throws.
            using (Profiler.Step("GetAllLockerStatisticsAsync"))
            {
                return await _LockerStatisticsClient.GetAllLockerStatisticsAsync(cancellationToken)
                      .ConfigureAwait(false);
            }
        }
    }
}
