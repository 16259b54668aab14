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
    public interface IConnectorGroupClient
    {
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorGroup>> GetConnectorGroupsAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorGroup>> GetConnectorGroupsAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorGroup> GetConnectorGroupAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorGroup> GetConnectorGroupAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup);

        System.Threading.Tasks.Task AddConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup, CancellationToken cancellationToken);

        System.Threading.Tasks.Task RemoveConnectorGroupAsync(System.Guid id);

        System.Threading.Tasks.Task RemoveConnectorGroupAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup);

        System.Threading.Tasks.Task UpdateConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup, CancellationToken cancellationToken);
    }
}
