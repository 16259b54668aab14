namespace Elmerio.Connect.Web.Client
{
    using System.CodeDom.Compiler;
    using ZenmeDor;
    using System.Collections.ObjectModel;
    using System;

    [GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IAdapterStatisticsClient
    {
        /// <summary>
        /// Gets adapter statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterStatistics"/> that represents the adapter statistics.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterStatistics> GetAdapterStatisticsAsync(System.Guid id); 

        /// <summary>
        /// Gets adapter statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterStatistics"/> that represents the adapter statistics.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterStatistics> GetAdapterStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter operation statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterOperationStatistics"/> that represents the adapter operation statistics.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterOperationStatistics> GetAdapterOperationStatisticsAsync(System.Guid id);

        /// <summary>
        /// Gets adapter operation statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterOperationStatistics"/> that represents the adapter operation statistics.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterOperationStatistics> GetAdapterOperationStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter import all statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterImportAllInformation"/> that represents the adapter import all information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportAllInformation> GetAdapterImportAllStatisticsAsync(System.Guid id);
        
        /// <summary>
        /// Gets adapter import all statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterImportAllInformation"/> that represents the adapter import all information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportAllInformation> GetAdapterImportAllStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter import changes statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterImportChangesInformation"/> that represents the adapter import changes information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportChangesInformation> GetAdapterImportChangesStatisticsAsync(System.Guid id);
        
        /// <summary>
        /// Gets adapter import changes statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterImportChangesInformation"/> that represents the adapter import changes information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterImportChangesInformation> GetAdapterImportChangesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter delete entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation"/> that represents the adapter delete entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation> GetAdapterDeleteEntitiesStatisticsAsync(System.Guid id);
        
        /// <summary>
        /// Gets adapter delete entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation"/> that represents the adapter delete entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterDeleteEntitiesInformation> GetAdapterDeleteEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter update entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation"/> that represents the adapter update entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation> GetAdapterUpdateEntitiesStatisticsAsync(System.Guid id);
        
        /// <summary>
        /// Gets adapter update entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation"/> that represents the adapter update entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterUpdateEntitiesInformation> GetAdapterUpdateEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter add entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation"/> that represents the adapter add entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation> GetAdapterAddEntitiesStatisticsAsync(System.Guid id);
        
        /// <summary>
        /// Gets adapter add entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation"/> that represents the adapter add entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterAddEntitiesInformation> GetAdapterAddEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets adapter clear entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation"/> that represents the adapter clear entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation> GetAdapterClearEntitiesStatisticsAsync(System.Guid id);
        
        /// <summary>
        /// Gets adapter clear entities statistics by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter to get statistics for.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation"/> that represents the adapter clear entities information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterClearEntitiesInformation> GetAdapterClearEntitiesStatisticsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetAllAdapterStatisticsAsync(); 
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetAllAdapterStatisticsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetRunningAdapterStatisticsAsync();
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterStatistics>> GetRunningAdapterStatisticsAsync(System.Threading.CancellationToken cancellationToken);
    }
}
