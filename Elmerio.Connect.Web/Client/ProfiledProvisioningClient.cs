using StackExchange.Profiling;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web.Client
{
    /// <summary>
    /// Decorates <see cref="IProvisioningClient"/> with profiling functionality.
    /// </summary>
    public class ProfiledProvisioningClient : IProvisioningClient
    {
        #region Fields
        /// <summary>
        /// The decorated client; this class only adds a profiling step around each forwarded call.
        /// </summary>
        private readonly IProvisioningClient _ProvisioningClient;
        #endregion

        #region Properties
        /// <summary>
        /// Read on each call so the step is attached to the profiler of the current request, which
        /// may be absent.
        /// </summary>
        private MiniProfiler Profiler => MiniProfiler.Current; // it's ok if this is null
        #endregion

        #region Constructors
        /// <summary>
        /// Default <see cref="ProfiledProvisioningClient"/> class constructor.
        /// </summary>
        public ProfiledProvisioningClient(IProvisioningClient provisioningClient)
        {
            if (provisioningClient == null) throw new ArgumentNullException(nameof(provisioningClient));
            _ProvisioningClient = provisioningClient;
        }
        #endregion

        /// <summary>
        /// Gets the collection of provisoning task factory description remoting informaiton.
        /// </summary>
        /// <returns>The collection of provisioning task factory description remoting information.</returns>
        public async Task<ObservableCollection<ProvisioningTaskFactoryDescriptionRemotingInformation>> GetProvisioningTaskFactoryDescriptionInformationAsync()
        {
            // When no profiler is running, Step returns null and using skips disposal, so the call
            // proceeds untimed.
            using (Profiler.Step("GetProvisioningTaskFactoryDescriptionInformationAsync"))
            {
                // Awaited inside the using block so the step covers the whole remote call and ends
                // even if it throws.
                return await _ProvisioningClient.GetProvisioningTaskFactoryDescriptionInformationAsync()
                      .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the collection of provisoning task factory description remoting informaiton.
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> on which to await.</param>
        /// <returns>The collection of provisioning task factory description remoting information.</returns>
        public async Task<ObservableCollection<ProvisioningTaskFactoryDescriptionRemotingInformation>> GetProvisioningTaskFactoryDescriptionInformationAsync(CancellationToken cancellationToken)
        {
            // Same step name as the parameterless overload, so both calls group together in the
            // timings.
            using (Profiler.Step("GetProvisioningTaskFactoryDescriptionInformationAsync"))
            {
                return await _ProvisioningClient.GetProvisioningTaskFactoryDescriptionInformationAsync(cancellationToken)
                      .ConfigureAwait(false);
            }
        }

    }
}
