/*
 * Exposes the Identity Broker service's scheduler and plug-in operations as awaitable calls. Each
 * operation has two overloads: the one without a token passes CancellationToken.None to its
 * cancellable twin. The cancellable overload hands the inherited InvokeAsync the operation name
 * and an empty argument dictionary, plus the result type when the operation returns data. The
 * class keeps no state of its own, and no call depends on an earlier one.
 */
namespace Elmerio.Connect.Web.Client
{
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Service" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Service/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class ServiceClient : ApiClientBase, IServiceClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public ServiceClient(string baseUrl)
            : base(baseUrl, "Service")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task StartSchedulerAsync()
        {
            // With CancellationToken.None the caller cannot cancel this request; the overload
            // below does the work.
            return StartSchedulerAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task StartSchedulerAsync(CancellationToken cancellationToken)
        {
            // StartScheduler takes no arguments, so the dictionary is empty; the name string alone
            // selects the remote operation and must match it exactly.
            return InvokeAsync("StartScheduler", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task StopSchedulerAsync()
        {
            // This overload cannot be cancelled; it delegates to the token-taking overload.
            return StopSchedulerAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task StopSchedulerAsync(CancellationToken cancellationToken)
        {
            // StopScheduler has the same shape as StartScheduler: no arguments, and a plain Task
            // that only signals completion or failure.
            return InvokeAsync("StopScheduler", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> ServiceLifetimeAsync()
        {
            // This overload cannot be cancelled; the Guid comes from the overload below.
            return ServiceLifetimeAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> ServiceLifetimeAsync(CancellationToken cancellationToken)
        {
            // The type argument of InvokeAsync sets what the task completes with, here a Guid.
            return InvokeAsync<System.Guid>("ServiceLifetime", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration> GetSchedulerStateAsync()
        {
            // This overload cannot be cancelled; it delegates to the token-taking overload.
            return GetSchedulerStateAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration> GetSchedulerStateAsync(CancellationToken cancellationToken)
        {
            // The result type is SchedulerStateApiInfomration, spelled as the shared type declares
            // it; renaming it here alone would not compile.
            return InvokeAsync<Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration>("GetSchedulerState", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetAllPlugInInformationsAsync()
        {
            // This overload cannot be cancelled; it delegates to the token-taking overload.
            return GetAllPlugInInformationsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetAllPlugInInformationsAsync(CancellationToken cancellationToken)
        {
            // The list of plug-in information comes back typed as an ObservableCollection.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>>("GetAllPlugInInformations", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetNonServicePlugInInformationsAsync()
        {
            // This overload cannot be cancelled; it delegates to the token-taking overload.
            return GetNonServicePlugInInformationsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetNonServicePlugInInformationsAsync(CancellationToken cancellationToken)
        {
            // This overload differs from GetAllPlugInInformations only in the operation name sent,
            // so the same element type describes both results.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>>("GetNonServicePlugInInformations", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
