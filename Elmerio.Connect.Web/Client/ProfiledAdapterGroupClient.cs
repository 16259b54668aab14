/*
 * Wraps another adapter-group client so that each call to it is timed as a named MiniProfiler
 * step, while arguments, results and exceptions pass through unchanged. Each method opens a step
 * named after itself and awaits the matching method on the wrapped client inside that step. The
 * step closes when the await finishes or throws. The wrapped client is the only state, and calls
 * need no particular order.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client
{
    public class ProfiledAdapterGroupClient : IAdapterGroupClient
    {
        private readonly IAdapterGroupClient _DecoratedClient;
        /// <summary>
        /// This is read fresh on every call rather than stored, so each step lands in whichever
        /// profiler is current for the caller at that moment.
        /// </summary>
        private MiniProfiler Profiler => MiniProfiler.Current;

        public ProfiledAdapterGroupClient(IAdapterGroupClient decoratedClient)
        {
            // Rejecting null here makes a misconfigured wrapper fail when it is built, instead of
            // on its first forwarded call.
            if (decoratedClient == null)
                throw new ArgumentNullException(nameof(decoratedClient));

            _DecoratedClient = decoratedClient;
        }
        
        public async Task<ObservableCollection<AdapterGroup>> GetAdapterGroupsAsync()
        {
            // Awaiting inside the using keeps the step open until the wrapped call completes;
            // returning the task without await would close the step at once and record almost no
            // time.
            using (Profiler.Step(nameof(GetAdapterGroupsAsync)))
                return await _DecoratedClient.GetAdapterGroupsAsync().ConfigureAwait(false);
        }

        public async Task<ObservableCollection<AdapterGroup>> GetAdapterGroupsAsync(CancellationToken cancellationToken)
        {
            // Both overloads use the same step name, so timings from either appear under one
            // label.
            using (Profiler.Step(nameof(GetAdapterGroupsAsync)))
                return await _DecoratedClient.GetAdapterGroupsAsync(cancellationToken).ConfigureAwait(false);
        }

        public async Task<AdapterGroup> GetAdapterGroupAsync(Guid id)
        {
            using (Profiler.Step(nameof(GetAdapterGroupAsync)))
                return await _DecoratedClient.GetAdapterGroupAsync(id).ConfigureAwait(false);
        }

        public async Task<AdapterGroup> GetAdapterGroupAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetAdapterGroupAsync)))
                return await _DecoratedClient.GetAdapterGroupAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task AddAdapterGroupAsync(AdapterGroup adapterGroup)
        {
            // A failed add still ends its step, because the using disposes it as the exception
            // leaves the method.
            using (Profiler.Step(nameof(AddAdapterGroupAsync)))
                await _DecoratedClient.AddAdapterGroupAsync(adapterGroup).ConfigureAwait(false);
        }

        public async Task AddAdapterGroupAsync(AdapterGroup adapterGroup, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(AddAdapterGroupAsync)))
                await _DecoratedClient.AddAdapterGroupAsync(adapterGroup, cancellationToken).ConfigureAwait(false);
        }

        public async Task RemoveAdapterGroupAsync(Guid id)
        {
            using (Profiler.Step(nameof(RemoveAdapterGroupAsync)))
                await _DecoratedClient.RemoveAdapterGroupAsync(id).ConfigureAwait(false);
        }

        public async Task RemoveAdapterGroupAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(RemoveAdapterGroupAsync)))
                await _DecoratedClient.RemoveAdapterGroupAsync(id, cancellationToken).ConfigureAwait(false);
        }

        public async Task UpdateAdapterGroupAsync(AdapterGroup adapterGroup)
        {
            using (Profiler.Step(nameof(UpdateAdapterGroupAsync)))
                await _DecoratedClient.UpdateAdapterGroupAsync(adapterGroup).ConfigureAwait(false);
        }

        public async Task UpdateAdapterGroupAsync(AdapterGroup adapterGroup, CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(UpdateAdapterGroupAsync)))
                await _DecoratedClient.UpdateAdapterGroupAsync(adapterGroup, cancellationToken).ConfigureAwait(false);
        }
    }
}
