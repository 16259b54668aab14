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
    /// Decorator that times every IAlertClient call as a MiniProfiler step and otherwise forwards
    /// arguments and results unchanged.
    /// </summary>
    public class ProfiledAlertClient : IAlertClient
    {
        private readonly IAlertClient _DecoratedClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfiledAlertClient"/> class.
        /// </summary>
        /// <param name="decoratedClient">The wrapped client.</param>
        public ProfiledAlertClient(IAlertClient decoratedClient)
        {
            if (decoratedClient == null)
            {
                throw new ArgumentNullException(nameof(decoratedClient));
            }

            _DecoratedClient = decoratedClient;
        }

        private MiniProfiler Profiler => MiniProfiler.Current;

        /// <inheritdoc/>
        public async Task<ObservableCollection<RemotingAlertInformation>> GetCurrentAlertsAsync()
        {
            using (Profiler.Step(nameof(GetCurrentAlertsAsync)))
            {
                return await _DecoratedClient.GetCurrentAlertsAsync();
            }
        }

        /// <inheritdoc/>
        public async Task<ObservableCollection<RemotingAlertInformation>> GetCurrentAlertsAsync(CancellationToken cancellationToken)
        {
            using (Profiler.Step(nameof(GetCurrentAlertsAsync)))
            {
                return await _DecoratedClient.GetCurrentAlertsAsync(cancellationToken);
            }
        }
    }
}
