/*
 * Times each statistics query made through a wrapped statistics client, recording it as a
 * MiniProfiler step named after the method, and hands back the wrapped client's result object as
 * it is, null included. Every query comes as a pair of overloads, one with a cancellation token
 * and one without, and each forwards to the matching overload of the wrapped client. The token
 * therefore reaches that client untouched, and a cancellation surfaces as the wrapped call's
 * exception after the step has closed. The wrapper keeps no state of its own beyond the wrapped
 * client.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client
{
    public class ProfiledAdapterStatisticsClient : IAdapterStatisticsClient
    {
        /// <summary>
        /// This is the only collaborator, and no method replaces it, so one wrapper forwards every
        /// query to the client given at construction.
        /// </summary>
        private readonly IAdapterStatisticsClient _DecoratedClient;
        /// <summary>
        /// The current profiler is ambient and differs from caller to caller, which is why it is
        /// looked up on each call rather than captured once.
        /// </summary>
        private MiniProfiler Profiler => MiniProfiler.Current;

        public ProfiledAdapterStatisticsClient(IAdapterStatisticsClient decoratedClient)
        {
            // A null client is refused up front, so no later call can fail on a missing client.
            if (decoratedClient == null)
                throw new ArgumentNullException(nameof(decoratedClient));

            _DecoratedClient = decoratedClient;
        }
        
        public async Task<AdapterStatistics> GetAdapterStatisticsAsync(Guid id)
        {
            // The step covers the whole awaited round trip because disposal waits for the await;
            // the label holds only the method name, so calls for different ids share one label.
            using (Profiler.Step(nameof(GetAdapterStatisticsAsync)))
                return await _DecoratedClient.GetAdapterStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterStatistics> GetAdapterStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            // The token is not checked here before the step starts, so a call with an already
            // cancelled token still opens and closes a step around the wrapped call.
            using (Profiler.Step(nameof(GetAdapterStatisticsAsync)))
                return await _DecoratedClient.GetAdapterStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterOperationStatistics> GetAdapterOperationStatisticsAsync(Guid id)
        {
            using (Profiler.Step(nameof(GetAdapterOperationStatisticsAsync)))
                return await _DecoratedClient.GetAdapterOperationStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterOperationStatistics> GetAdapterOperationStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterOperationStatisticsAsync)))
                return await _DecoratedClient.GetAdapterOperationStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterImportAllInformation> GetAdapterImportAllStatisticsAsync(Guid id)
        {
            // nameof ties each label to its method name, so renaming a method also changes the
            // label shown in profiler results.
            using (Profiler.Step(nameof(GetAdapterImportAllStatisticsAsync)))
                return await _DecoratedClient.GetAdapterImportAllStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterImportAllInformation> GetAdapterImportAllStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterImportAllStatisticsAsync)))
                return await _DecoratedClient.GetAdapterImportAllStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterImportChangesInformation> GetAdapterImportChangesStatisticsAsync(Guid id)
        {
            using (Profiler.Step(nameof(GetAdapterImportChangesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterImportChangesStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterImportChangesInformation> GetAdapterImportChangesStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterImportChangesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterImportChangesStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterDeleteEntitiesInformation> GetAdapterDeleteEntitiesStatisticsAsync(Guid id)
        {
            // The delete, update, add and clear queries each get their own step name, so their
            // timings can be told apart even for the same id.
            using (Profiler.Step(nameof(GetAdapterDeleteEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterDeleteEntitiesStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterDeleteEntitiesInformation> GetAdapterDeleteEntitiesStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterDeleteEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterDeleteEntitiesStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterUpdateEntitiesInformation> GetAdapterUpdateEntitiesStatisticsAsync(Guid id)
        {
            using (Profiler.Step(nameof(GetAdapterUpdateEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterUpdateEntitiesStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterUpdateEntitiesInformation> GetAdapterUpdateEntitiesStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterUpdateEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterUpdateEntitiesStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterAddEntitiesInformation> GetAdapterAddEntitiesStatisticsAsync(Guid id)
        {
            using (Profiler.Step(nameof(GetAdapterAddEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterAddEntitiesStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterAddEntitiesInformation> GetAdapterAddEntitiesStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterAddEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterAddEntitiesStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterClearEntitiesInformation> GetAdapterClearEntitiesStatisticsAsync(Guid id)
        {
            using (Profiler.Step(nameof(GetAdapterClearEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterClearEntitiesStatisticsAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterClearEntitiesInformation> GetAdapterClearEntitiesStatisticsAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterClearEntitiesStatisticsAsync)))
                return await _DecoratedClient.GetAdapterClearEntitiesStatisticsAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task<ObservableCollection<AdapterStatistics>> GetAllAdapterStatisticsAsync()
        {
            // The collection is returned exactly as the wrapped client built it; the wrapper
            // neither copies, filters nor observes it.
            using (Profiler.Step(nameof(GetAllAdapterStatisticsAsync)))
                return await _DecoratedClient.GetAllAdapterStatisticsAsync().ConfigureAwait(false);
        }

        public async Task<ObservableCollection<AdapterStatistics>> GetAllAdapterStatisticsAsync(CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAllAdapterStatisticsAsync)))
                return await _DecoratedClient.GetAllAdapterStatisticsAsync(cancellationToken).ConfigureAwait(false);
        }

        public async Task<ObservableCollection<AdapterStatistics>> GetRunningAdapterStatisticsAsync()
        {
            // Exceptions from the wrapped client pass straight through; the using still disposes
            // the step, so a failed query is timed up to the point where it failed.
            using (Profiler.Step(nameof(GetRunningAdapterStatisticsAsync)))
                return await _DecoratedClient.GetRunningAdapterStatisticsAsync().ConfigureAwait(false);
        }

        public async Task<ObservableCollection<AdapterStatistics>> GetRunningAdapterStatisticsAsync(CancellationToken cancellationToken)
        {
            // ConfigureAwait(false) lets the step's disposal and the return run off the caller's
            // context. The profiler was read before the await, so this does not change which
            // profiler receives the step.
            using (Profiler.Step(nameof(GetRunningAdapterStatisticsAsync)))
                return await _DecoratedClient.GetRunningAdapterStatisticsAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
