/*
 * Wraps an IServiceClient so that scheduler control, service lifetime and plug-in queries are each
 * timed as a MiniProfiler step, while arguments, tokens and results pass through unchanged. Each
 * method opens a step named after itself, awaits the inner method within it and returns that
 * result. The profiler is fetched from MiniProfiler.Current on every call.
 */
using Elmerio.Product.IdentityBroker;

using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.ObjectModel;
using StackExchange.Profiling;

namespace Elmerio.Connect.Web.Client
{
    public class ProfiledServiceClient : IServiceClient
    {
        /// <summary>
        /// Wrapped client that receives every forwarded call. It is assigned once in the
        /// constructor and is never null afterwards.
        /// </summary>
        private readonly IServiceClient _DecoratedClient;

        private StackExchange.Profiling.MiniProfiler Profiler => StackExchange.Profiling.MiniProfiler.Current;

        public ProfiledServiceClient(IServiceClient decoratedClient)
        {
            // Checked up front so that a missing inner client surfaces where the wrapper is built,
            // not at the first call.
            if (decoratedClient == null)
                throw new ArgumentNullException(nameof(decoratedClient));
            _DecoratedClient = decoratedClient;
        }

		public async Task StartSchedulerAsync()
		{
			// Awaiting inside the using keeps the step open for the whole asynchronous call. Its
			// recorded time therefore covers the inner client's work, including calls that end in
			// an exception.
			using (Profiler.Step("StartSchedulerAsync"))
			{
				await _DecoratedClient.StartSchedulerAsync().ConfigureAwait(false);
			}
		}

		public async Task StartSchedulerAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("StartSchedulerAsync"))
			{
				// Both overloads use the same step name, so they cannot be told apart in profiler
				// output. The token goes to the inner client untouched.
				await _DecoratedClient.StartSchedulerAsync(cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task StopSchedulerAsync()
		{
			using (Profiler.Step("StopSchedulerAsync"))
			{
				await _DecoratedClient.StopSchedulerAsync().ConfigureAwait(false);
			}
		}

		public async Task StopSchedulerAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("StopSchedulerAsync"))
			{
				await _DecoratedClient.StopSchedulerAsync(cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task<System.Guid> ServiceLifetimeAsync() 
		{
			using (Profiler.Step("ServiceLifetimeAsync"))
			{
				// The Guid from the inner client is returned unchanged. This wrapper adds no
				// caching, so each call reaches the inner client.
				return await _DecoratedClient.ServiceLifetimeAsync().ConfigureAwait(false);
			}
		}

		public async Task<System.Guid> ServiceLifetimeAsync(CancellationToken cancellationToken) 
		{
			using (Profiler.Step("ServiceLifetimeAsync"))
			{
				return await _DecoratedClient.ServiceLifetimeAsync(cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task<global::Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration> GetSchedulerStateAsync()
		{
			using (Profiler.Step("GetSchedulerStateAsync"))
			{
				return await _DecoratedClient.GetSchedulerStateAsync().ConfigureAwait(false);
			}
		}

		public async Task<global::Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration> GetSchedulerStateAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetSchedulerStateAsync"))
			{
				return await _DecoratedClient.GetSchedulerStateAsync(cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task<ObservableCollection<global::Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetAllPlugInInformationsAsync()
		{
			using (Profiler.Step("GetAllPlugInInformationsAsync"))
			{
				return await _DecoratedClient.GetAllPlugInInformationsAsync().ConfigureAwait(false);
			}
		}

		public async Task<ObservableCollection<global::Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetAllPlugInInformationsAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetAllPlugInInformationsAsync"))
			{
				return await _DecoratedClient.GetAllPlugInInformationsAsync(cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// Follows the same step-per-call pattern; the returned collection is the inner client's
		/// result, not a copy made here.
		/// </summary>
		public async Task<ObservableCollection<global::Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetNonServicePlugInInformationsAsync()
		{
			using (Profiler.Step("GetNonServicePlugInInformationsAsync"))
			{
				return await _DecoratedClient.GetNonServicePlugInInformationsAsync().ConfigureAwait(false);
			}
		}

		public async Task<ObservableCollection<global::Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetNonServicePlugInInformationsAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetNonServicePlugInInformationsAsync"))
			{
				return await _DecoratedClient.GetNonServicePlugInInformationsAsync(cancellationToken).ConfigureAwait(false);
			}
		}
	}
}
