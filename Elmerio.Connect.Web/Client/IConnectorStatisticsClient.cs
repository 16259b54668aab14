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
    public interface IConnectorStatisticsClient
    {
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorStatistics> GetConnectorStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorStatistics> GetConnectorStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorOperationStatistics> GetConnectorOperationStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorOperationStatistics> GetConnectorOperationStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportAllInformation> GetConnectorImportAllStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportAllInformation> GetConnectorImportAllStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportChangesInformation> GetConnectorImportChangesStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorImportChangesInformation> GetConnectorImportChangesStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorClearEntitiesInformation> GetConnectorClearEntitiesStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorClearEntitiesInformation> GetConnectorClearEntitiesStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorSaveEntitiesInformation> GetConnectorSaveEntitiesStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorSaveEntitiesInformation> GetConnectorSaveEntitiesStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorDeleteEntitiesInformation> GetConnectorDeleteEntitiesStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorDeleteEntitiesInformation> GetConnectorDeleteEntitiesStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ChangeDetectionJobInformation> GetConnectorChangeDetectionStatisticsAsync(System.Guid id);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ChangeDetectionJobInformation> GetConnectorChangeDetectionStatisticsAsync(System.Guid id, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetAllConnectorStatisticsAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetAllConnectorStatisticsAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetRunningConnectorStatisticsAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorStatistics>> GetRunningConnectorStatisticsAsync(CancellationToken cancellationToken);
    }
}
