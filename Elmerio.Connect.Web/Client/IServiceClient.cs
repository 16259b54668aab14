namespace Elmerio.Connect.Web.Client
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Threading;
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    #endregion

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IServiceClient
    {
        System.Threading.Tasks.Task StartSchedulerAsync();

        System.Threading.Tasks.Task StartSchedulerAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task StopSchedulerAsync();

        System.Threading.Tasks.Task StopSchedulerAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Guid> ServiceLifetimeAsync();

        System.Threading.Tasks.Task<System.Guid> ServiceLifetimeAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration> GetSchedulerStateAsync();

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SchedulerStateApiInfomration> GetSchedulerStateAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetAllPlugInInformationsAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetAllPlugInInformationsAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetNonServicePlugInInformationsAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.PlugInInformationRemotingInformation>> GetNonServicePlugInInformationsAsync(CancellationToken cancellationToken);
    }
}
