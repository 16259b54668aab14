namespace Elmerio.Connect.Web.Client
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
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
    public interface IGatewayClient
    {
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LdapGatewayApiInformation> GetLdapGatewayAsync(System.Guid gatewayId);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LdapGatewayApiInformation> GetLdapGatewayAsync(System.Guid gatewayId, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Guid> AddLdapGatewayAsync(Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation);

        System.Threading.Tasks.Task<System.Guid> AddLdapGatewayAsync(Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation, CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateLdapGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation);

        System.Threading.Tasks.Task UpdateLdapGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation, CancellationToken cancellationToken);


        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ODataGatewayApiInformation> GetODataGatewayAsync(System.Guid gatewayId);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ODataGatewayApiInformation> GetODataGatewayAsync(System.Guid gatewayId, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Guid> AddODataGatewayAsync(Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation);

        System.Threading.Tasks.Task<System.Guid> AddODataGatewayAsync(Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation, CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateODataGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation);

        System.Threading.Tasks.Task UpdateODataGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation, CancellationToken cancellationToken);


        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation> GetSCIMGatewayAsync(System.Guid gatewayId);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation> GetSCIMGatewayAsync(System.Guid gatewayId, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Guid> AddSCIMGatewayAsync(Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation);

        System.Threading.Tasks.Task<System.Guid> AddSCIMGatewayAsync(Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation, CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateSCIMGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation);

        System.Threading.Tasks.Task UpdateSCIMGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation, CancellationToken cancellationToken);


        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, bool>> GetStartedGatewaysAsync();

        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, bool>> GetStartedGatewaysAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.GatewayFactoryDetails>> GetRegisteredGatewayFactoriesAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.GatewayFactoryDetails>> GetRegisteredGatewayFactoriesAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicGatewayInformation>> GetAllGatewaysAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicGatewayInformation>> GetAllGatewaysAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicGatewayInformation> GetGatewayAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicGatewayInformation> GetGatewayAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteAsync(System.Guid id);

        System.Threading.Tasks.Task DeleteAsync(System.Guid id, CancellationToken cancellationToken);


        System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMUserFieldsAsync();

        System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMUserFieldsAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMGroupFieldsAsync();

        System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMGroupFieldsAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task RecycleGatewayAsync(System.Guid id);

        System.Threading.Tasks.Task RecycleGatewayAsync(System.Guid id, CancellationToken cancellationToken);
    }
}
