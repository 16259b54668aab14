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
    public interface ILDAPClient
    {
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicLDAPConnectionInformation>> GetAllConnectionsAsync(System.Guid gatewayId);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicLDAPConnectionInformation>> GetAllConnectionsAsync(System.Guid gatewayId, CancellationToken cancellationToken);
    }
}
