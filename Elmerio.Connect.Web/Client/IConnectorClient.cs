using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "10.6.6324.28497")]
    public partial interface IConnectorClient
    {
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        Task<Elmerio.Product.IdentityBroker.CSVConnectorApiInformation> GetCSVConnectorAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        Task<Elmerio.Product.IdentityBroker.CSVConnectorApiInformation> GetCSVConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);
        
        Task<System.Guid> AddCSVConnectorAsync(Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation);
        
        Task<System.Guid> AddCSVConnectorAsync(Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        Task UpdateCSVConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation);
        
        Task UpdateCSVConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation> GetDatabaseConnectorAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation> GetDatabaseConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);
        
        Task<System.Guid> AddDatabaseConnectorAsync(Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation);
        
        Task<System.Guid> AddDatabaseConnectorAsync(Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        Task UpdateDatabaseConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation);
        
        Task UpdateDatabaseConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation> GetPowerShellConnectorAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation> GetPowerShellConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);
        
        Task<System.Guid> AddPowerShellConnectorAsync(Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation);
        
        Task<System.Guid> AddPowerShellConnectorAsync(Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        Task UpdatePowerShellConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation);
        
        Task UpdatePowerShellConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation> GetPlaceholderConnectorAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation> GetPlaceholderConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);
        
        Task<System.Guid> AddPlaceholderConnectorAsync(Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation);
        
        Task<System.Guid> AddPlaceholderConnectorAsync(Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);
        
        Task UpdatePlaceholderConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation);
        
        Task UpdatePlaceholderConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Starts an import on the provided connector.
        /// </summary>
        /// <param name="id">The identifier of the source connector.</param>
        Task ImportAllAsync(System.Guid id);
        
        /// <summary>
        /// Starts an import on the provided connector.
        /// </summary>
        /// <param name="id">The identifier of the source connector.</param>
        Task ImportAllAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Causes the connector to check if there are any changes required.
        /// </summary>
        /// <param name="id">The identifier.</param>
        Task PollChangesAsync(System.Guid id);
        
        /// <summary>
        /// Causes the connector to check if there are any changes required.
        /// </summary>
        /// <param name="id">The identifier.</param>
        Task PollChangesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the registered connectors on the system.
        /// </summary>
        /// <returns>The collection of connector factories currently registered.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails>> GetRegisteredConnectorFactoriesAsync();
        
        /// <summary>
        /// Gets the registered connectors on the system.
        /// </summary>
        /// <returns>The collection of connector factories currently registered.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails>> GetRegisteredConnectorFactoriesAsync(System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a details of all the connector details.
        /// </summary>
        /// <returns>The collection of connector details.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> DetailsAsync();
        
        /// <summary>
        /// Gets a details of all the connector details.
        /// </summary>
        /// <returns>The collection of connector details.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> DetailsAsync(System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a details of all the ids and display names.
        /// </summary>
        /// <returns>The connectors.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.IdDisplayNamePair>> IdsAsync();
        
        /// <summary>
        /// Gets a details of all the ids and display names.
        /// </summary>
        /// <returns>The connectors.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.IdDisplayNamePair>> IdsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets all of the connectors.
        /// </summary>
        /// <returns>The collection of connectors.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetAllConnectorsAsync();
        
        /// <summary>
        /// Gets all of the connectors.
        /// </summary>
        /// <returns>The collection of connectors.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetAllConnectorsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the details of.</param>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.BasicConnectorInformation> GetConnectorAsync(System.Guid id);
        
        /// <summary>
        /// Gets a details of a specific connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the details of.</param>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<Elmerio.Product.IdentityBroker.BasicConnectorInformation> GetConnectorAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a details of a set of connectors.
        /// </summary>
        /// <param name="connectorIds">The identifiers of the connectors to get the details of.</param>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds);
        
        /// <summary>
        /// Gets a details of a set of connectors.
        /// </summary>
        /// <param name="connectorIds">The identifiers of the connectors to get the details of.</param>
        /// <returns>The connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the image for a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the image for.</param>
        /// <returns>The image for the connector.</returns>
        Task<FileResponse> GetConnectorImageAsync(System.Guid id);
        
        /// <summary>
        /// Gets the image for a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the image for.</param>
        /// <returns>The image for the connector.</returns>
        Task<FileResponse> GetConnectorImageAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the image for a connector.
        /// </summary>
        /// <param name="type">The type of connector to get the image for.</param>
        /// <returns>The image for the connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<FileResponse> GetConnectorImageForTypeAsync(System.Collections.Generic.IEnumerable<string> type);
        
        /// <summary>
        /// Gets the image for a connector.
        /// </summary>
        /// <param name="type">The type of connector to get the image for.</param>
        /// <returns>The image for the connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<FileResponse> GetConnectorImageForTypeAsync(System.Collections.Generic.IEnumerable<string> type, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the name of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the name of.</param>
        /// <returns>The name of the connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorDisplayNameAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets the name of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the name of.</param>
        /// <returns>The name of the connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorDisplayNameAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the type of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the type of.</param>
        /// <returns>The type of the connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorTypeAsync(System.Guid id);
        
        /// <summary>
        /// Gets the type of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the type of.</param>
        /// <returns>The type of the connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorTypeAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the comment of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the comment of.</param>
        /// <returns>The comment of a connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorCommentAsync(System.Guid id);
        
        /// <summary>
        /// Gets the comment of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the comment of.</param>
        /// <returns>The comment of a connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorCommentAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Sets the comment of a connector.
        /// </summary>
        /// <param name="comment">The comment of a connector.</param>
        /// <param name="id">The identifier of the connector to set the comment of.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task SetConnectorCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment);
        
        /// <summary>
        /// Sets the comment of a connector.
        /// </summary>
        /// <param name="comment">The comment of a connector.</param>
        /// <param name="id">The identifier of the connector to set the comment of.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task SetConnectorCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets one of the timing information of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the timing information of.</param>
        /// <param name="timingId">The identifier of the timing to get</param>
        /// <returns>The timing information.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ZenmeDor.ScheduleTimingInformation> GetConnectorGetAllEntitiesTimingAsync(System.Guid id, System.Guid timingId);
        
        /// <summary>
        /// Gets one of the timing information of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the timing information of.</param>
        /// <param name="timingId">The identifier of the timing to get</param>
        /// <returns>The timing information.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ZenmeDor.ScheduleTimingInformation> GetConnectorGetAllEntitiesTimingAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the timing information of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the timing information of.</param>
        /// <returns>The timing information.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorGetAllEntitiesTimingsAsync(System.Guid id);
        
        /// <summary>
        /// Gets the timing information of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the timing information of.</param>
        /// <returns>The timing information.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorGetAllEntitiesTimingsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <returns>The next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesNextRunAsync(System.Guid id);
        
        /// <summary>
        /// Gets the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <returns>The next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets one of the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <param name="timingId">The identifier of the timing to get the next run times from the current time of.</param>
        /// <returns>The next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesSpecificNextRunAsync(System.Guid id, System.Guid timingId);
        
        /// <summary>
        /// Gets one of the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <param name="timingId">The identifier of the timing to get the next run times from the current time of.</param>
        /// <returns>The next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a specific polling timing information of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the polling timing information of.</param>
        /// <param name="timingId">The identifier of the timing to get</param>
        /// <returns>The polling timing information of a connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ZenmeDor.ScheduleTimingInformation> GetConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId);
        
        /// <summary>
        /// Gets a specific polling timing information of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the polling timing information of.</param>
        /// <param name="timingId">The identifier of the timing to get</param>
        /// <returns>The polling timing information of a connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ZenmeDor.ScheduleTimingInformation> GetConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the polling timing information of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the polling timing information of.</param>
        /// <returns>The polling timing information of a connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorPollingTimingsAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets the polling timing information of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the polling timing information of.</param>
        /// <returns>The polling timing information of a connector.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorPollingTimingsAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <returns>The polling next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorPollingNextRunAsync(System.Guid id);
        
        /// <summary>
        /// Gets the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <returns>The polling next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorPollingNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets one of the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <param name="timingId">The identifier of the timing to get the next run times from the current time of.</param>
        /// <returns>The polling next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorPollingSpecificNextRunAsync(System.Guid id, System.Guid timingId);
        
        /// <summary>
        /// Gets one of the next run times from the current time of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the next run times from the current time of.</param>
        /// <param name="timingId">The identifier of the timing to get the next run times from the current time of.</param>
        /// <returns>The polling next run times from the current time.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<System.DateTime>> GetConnectorPollingSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the fields of a schema from a connector.
        /// </summary>
        /// <param name="rowKey">The rowKey of the identifier.</param>
        /// <param name="connectorId">The identifier of the connector to get the connector schema row of.</param>
        /// <returns>The fields of the schema.</returns>
        Task<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration> GetSchemaRowAsync(System.Guid connectorId, System.Guid rowKey);
        
        /// <summary>
        /// Gets the fields of a schema from a connector.
        /// </summary>
        /// <param name="rowKey">The rowKey of the identifier.</param>
        /// <param name="connectorId">The identifier of the connector to get the connector schema row of.</param>
        /// <returns>The fields of the schema.</returns>
        Task<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration> GetSchemaRowAsync(System.Guid connectorId, System.Guid rowKey, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the schema of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the schema of.</param>
        /// <returns>The schema.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetConnectorSchemaAsync(System.Guid id);
        
        /// <summary>
        /// Gets the schema of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to get the schema of.</param>
        /// <returns>The schema.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetConnectorSchemaAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the schema types of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the schema types of.</param>
        /// <returns>The schema types.</returns>
        Task<ObservableCollection<ZenmeDor.Api.SchemaFieldTypePair>> GetConnectorSchemaTypesAsync(System.Guid connectorId);
        
        /// <summary>
        /// Gets the schema types of a connector.
        /// </summary>
        /// <param name="connectorId">The identifier of the connector to get the schema types of.</param>
        /// <returns>The schema types.</returns>
        Task<ObservableCollection<ZenmeDor.Api.SchemaFieldTypePair>> GetConnectorSchemaTypesAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken);

        Task<bool> GetConnectorEnabledAsync(System.Guid id);
        
        Task<bool> GetConnectorEnabledAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds a new timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to add.</param>
        /// <param name="id">The identifier of the connector add the timing information to.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task AddConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml);
        
        /// <summary>
        /// Adds a new timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to add.</param>
        /// <param name="id">The identifier of the connector add the timing information to.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task AddConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Adds a new timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to add.</param>
        /// <param name="id">The identifier of the connector add the timing information to.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task AddConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml);
        
        /// <summary>
        /// Adds a new timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to add.</param>
        /// <param name="id">The identifier of the connector add the timing information to.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task AddConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to update.</param>
        /// <param name="id">The identifier of the connector to update the timing information of.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml);
        
        /// <summary>
        /// Updates the timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to update.</param>
        /// <param name="id">The identifier of the connector to update the timing information of.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Updates the timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to update.</param>
        /// <param name="id">The identifier of the connector to update the timing information of.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml);
        
        /// <summary>
        /// Updates the timing information of a connector.
        /// </summary>
        /// <param name="timingXml">The xml of the timing information to update.</param>
        /// <param name="id">The identifier of the connector to update the timing information of.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Updates the schema of a connector.
        /// </summary>
        /// <param name="schema">The schema to update the connector to use.</param>
        /// <param name="id">The identifier to the connector.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorSchemaAsync(System.Guid id, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schema);
        
        /// <summary>
        /// Updates the schema of a connector.
        /// </summary>
        /// <param name="schema">The schema to update the connector to use.</param>
        /// <param name="id">The identifier to the connector.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorSchemaAsync(System.Guid id, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schema, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds a connector to a specific group.
        /// </summary>
        /// <param name="connectorId">The identifier of the connectors to add to the group.</param>
        /// <param name="groupId">The identifier of the group to add the connector to.</param>
        Task AddConnectorToGroupAsync(System.Guid connectorId, System.Guid groupId);
        
        /// <summary>
        /// Adds a connector to a specific group.
        /// </summary>
        /// <param name="connectorId">The identifier of the connectors to add to the group.</param>
        /// <param name="groupId">The identifier of the group to add the connector to.</param>
        Task AddConnectorToGroupAsync(System.Guid connectorId, System.Guid groupId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Removes a connector from a specific group.
        /// </summary>
        /// <param name="connectorId">The identifier of the connectors to remove from the group.</param>
        /// <param name="groupId">The identifier of the group to remove the connector from.</param>
        Task RemoveConnectorFromGroupAsync(System.Guid connectorId, System.Guid groupId);
        
        /// <summary>
        /// Removes a connector from a specific group.
        /// </summary>
        /// <param name="connectorId">The identifier of the connectors to remove from the group.</param>
        /// <param name="groupId">The identifier of the group to remove the connector from.</param>
        Task RemoveConnectorFromGroupAsync(System.Guid connectorId, System.Guid groupId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the extended configuration of a connector.
        /// </summary>
        /// <param name="configurationXml">The configuration xml of the connector.</param>
        /// <param name="connectorId">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorExtendedConfigurationAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<string> configurationXml);
        
        /// <summary>
        /// Updates the extended configuration of a connector.
        /// </summary>
        /// <param name="configurationXml">The configuration xml of the connector.</param>
        /// <param name="connectorId">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorExtendedConfigurationAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<string> configurationXml, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the display name of a connector.
        /// </summary>
        /// <param name="displayName">The display name of the connector.</param>
        /// <param name="id">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorDisplayNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> displayName);
        
        /// <summary>
        /// Updates the display name of a connector.
        /// </summary>
        /// <param name="displayName">The display name of the connector.</param>
        /// <param name="id">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorDisplayNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> displayName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the factory name of a connector.
        /// </summary>
        /// <param name="factoryName">The factory name of the connector.</param>
        /// <param name="id">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorFactoryNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> factoryName);
        
        /// <summary>
        /// Updates the factory name of a connector.
        /// </summary>
        /// <param name="factoryName">The factory name of the connector.</param>
        /// <param name="id">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorFactoryNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> factoryName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the queue missed state of a connector.
        /// </summary>
        /// <param name="queueMissed">The queue missed state of the connector.</param>
        /// <param name="id">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorQueueMissedAsync(System.Guid id, bool queueMissed);
        
        /// <summary>
        /// Updates the queue missed state of a connector.
        /// </summary>
        /// <param name="queueMissed">The queue missed state of the connector.</param>
        /// <param name="id">The identifier of the connector to update.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task UpdateConnectorQueueMissedAsync(System.Guid id, bool queueMissed, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Removes a connector from the system.
        /// </summary>
        /// <param name="id">The identifier of the connector to remove.</param>
        Task RemoveConnectorAsync(System.Guid id);
        
        /// <summary>
        /// Removes a connector from the system.
        /// </summary>
        /// <param name="id">The identifier of the connector to remove.</param>
        Task RemoveConnectorAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves the factory types and associated unique identifiers (include guid) for a controller action.
        /// </summary>
        /// <param name="factoryName">The name of the factory.</param>
        /// <param name="actionName">The name of the action.</param>
        /// <param name="controllerName">The name of the controller.</param>
        /// <returns>The identifiers of the results.</returns>
        Task<ObservableCollection<ZenmeDor.ControllerActionIdKey>> RetrieveVisibleFactoryKeysForActionAsync(System.Collections.Generic.IEnumerable<string> factoryName, System.Collections.Generic.IEnumerable<string> actionName, System.Collections.Generic.IEnumerable<string> controllerName);
        
        /// <summary>
        /// Retrieves the factory types and associated unique identifiers (include guid) for a controller action.
        /// </summary>
        /// <param name="factoryName">The name of the factory.</param>
        /// <param name="actionName">The name of the action.</param>
        /// <param name="controllerName">The name of the controller.</param>
        /// <returns>The identifiers of the results.</returns>
        Task<ObservableCollection<ZenmeDor.ControllerActionIdKey>> RetrieveVisibleFactoryKeysForActionAsync(System.Collections.Generic.IEnumerable<string> factoryName, System.Collections.Generic.IEnumerable<string> actionName, System.Collections.Generic.IEnumerable<string> controllerName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets all the connectors in a specific group.
        /// </summary>
        /// <param name="groupId">The identifier of the group to get the connectors of.</param>
        /// <returns>The connectors of the group.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsInGroupAsync(System.Guid groupId);
        
        /// <summary>
        /// Gets all the connectors in a specific group.
        /// </summary>
        /// <param name="groupId">The identifier of the group to get the connectors of.</param>
        /// <returns>The connectors of the group.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsInGroupAsync(System.Guid groupId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a value indicating whether a specific connector is running.
        /// </summary>
        /// <param name="id">The identifier of the connector to check is running.</param>
        /// <returns>if its running.</returns>
        Task<bool> IsConnectorRunningAsync(System.Guid id);
        
        /// <summary>
        /// Gets a value indicating whether a specific connector is running.
        /// </summary>
        /// <param name="id">The identifier of the connector to check is running.</param>
        /// <returns>if its running.</returns>
        Task<bool> IsConnectorRunningAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Cancels an import currently in progress for a specific connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to cancel the import of.</param>
        Task CancelConnectorImportAsync(System.Guid id);
        
        /// <summary>
        /// Cancels an import currently in progress for a specific connector.
        /// </summary>
        /// <param name="id">The identifier of the connector to cancel the import of.</param>
        Task CancelConnectorImportAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Imports from all of the connectors.
        /// </summary>
        Task ImportAllConnectorsAsync();
        
        /// <summary>
        /// Imports from all of the connectors.
        /// </summary>
        Task ImportAllConnectorsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Clears a specific connector, removing all the entities.
        /// </summary>
        /// <param name="id">The identifier of the connector to clear.</param>
        Task ClearConnectorAsync(System.Guid id);
        
        /// <summary>
        /// Clears a specific connector, removing all the entities.
        /// </summary>
        /// <param name="id">The identifier of the connector to clear.</param>
        Task ClearConnectorAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Clears a collection of connectors of entities.
        /// </summary>
        /// <param name="connectorIds">The identifiers of the connectors to clear.</param>
        Task ClearConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds);
        
        /// <summary>
        /// Clears a collection of connectors of entities.
        /// </summary>
        /// <param name="connectorIds">The identifiers of the connectors to clear.</param>
        Task ClearConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Removes all the entities from all the connectors.
        /// </summary>
        Task ClearAllConnectorsAsync();
        
        /// <summary>
        /// Removes all the entities from all the connectors.
        /// </summary>
        Task ClearAllConnectorsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Enables or disables to connectors.
        /// </summary>
        /// <remarks>Disabling a connector does not remove any of the data stored, however it may prevent synchronization from succeeding due to a missing connector configuration. Enabling a connector will make the connector available for synchronization requests and it may be scheduled using the scheduling engine.</remarks>
        /// <param name="enabled">A value indicating whether to enabled or disable the connectors.</param>
        /// <param name="id">The identifier of the connector to enabled or disable.</param>
        Task ToggleConnectorEnabledAsync(System.Guid id, bool enabled);
        
        /// <summary>
        /// Enables or disables to connectors.
        /// </summary>
        /// <remarks>Disabling a connector does not remove any of the data stored, however it may prevent synchronization from succeeding due to a missing connector configuration. Enabling a connector will make the connector available for synchronization requests and it may be scheduled using the scheduling engine.</remarks>
        /// <param name="enabled">A value indicating whether to enabled or disable the connectors.</param>
        /// <param name="id">The identifier of the connector to enabled or disable.</param>
        Task ToggleConnectorEnabledAsync(System.Guid id, bool enabled, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the definitions of the fields used to describe the columns in the schema for the connectors.
        /// </summary>
        /// <returns>The definitions of the fields.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>> AvailableConnectorFieldDefinitionsAsync();
        
        /// <summary>
        /// Gets the definitions of the fields used to describe the columns in the schema for the connectors.
        /// </summary>
        /// <returns>The definitions of the fields.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>> AvailableConnectorFieldDefinitionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds a new schema row.
        /// </summary>
        /// <param name="entitySchemaRowConfiguration">The schema row information.</param>
        /// <param name="id">The identifier of the connector.</param>
        Task AddConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration);
        
        /// <summary>
        /// Adds a new schema row.
        /// </summary>
        /// <param name="entitySchemaRowConfiguration">The schema row information.</param>
        /// <param name="id">The identifier of the connector.</param>
        Task AddConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates an existing schema row.
        /// </summary>
        /// <param name="entitySchemaRowConfiguration">The schema row information.</param>
        /// <param name="id">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration);
        
        /// <summary>
        /// Updates an existing schema row.
        /// </summary>
        /// <param name="entitySchemaRowConfiguration">The schema row information.</param>
        /// <param name="id">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the name of a schema row.
        /// </summary>
        /// <param name="updatedName">The updated name of the row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowNameAsync(System.Guid connectorId, System.Guid rowId, ZenmeDor.GroupedNameValueCollectionKey updatedName);
        
        /// <summary>
        /// Updates the name of a schema row.
        /// </summary>
        /// <param name="updatedName">The updated name of the row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowNameAsync(System.Guid connectorId, System.Guid rowId, ZenmeDor.GroupedNameValueCollectionKey updatedName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the key value of a schema row.
        /// </summary>
        /// <param name="key">The key of the schema row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowKeyAsync(System.Guid connectorId, System.Guid rowId, bool key);
        
        /// <summary>
        /// Updates the key value of a schema row.
        /// </summary>
        /// <param name="key">The key of the schema row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowKeyAsync(System.Guid connectorId, System.Guid rowId, bool key, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the required value of a schema row.
        /// </summary>
        /// <param name="required">The required value of the schema row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowRequiredAsync(System.Guid connectorId, System.Guid rowId, bool required);
        
        /// <summary>
        /// Updates the required value of a schema row.
        /// </summary>
        /// <param name="required">The required value of the schema row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowRequiredAsync(System.Guid connectorId, System.Guid rowId, bool required, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the read-only value of a schema row.
        /// </summary>
        /// <param name="readOnly">The read-only value of the schema row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowReadOnlyAsync(System.Guid connectorId, System.Guid rowId, bool readOnly);
        
        /// <summary>
        /// Updates the read-only value of a schema row.
        /// </summary>
        /// <param name="readOnly">The read-only value of the schema row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowReadOnlyAsync(System.Guid connectorId, System.Guid rowId, bool readOnly, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates the factory name of a schema row.
        /// </summary>
        /// <param name="rowFactoryName">The factory name of the row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowFactoryNameAsync(System.Guid connectorId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName);
        
        /// <summary>
        /// Updates the factory name of a schema row.
        /// </summary>
        /// <param name="rowFactoryName">The factory name of the row.</param>
        /// <param name="rowId">The identifier of the schema row.</param>
        /// <param name="connectorId">The identifier of the connector.</param>
        Task UpdateConnectorSchemaRowFactoryNameAsync(System.Guid connectorId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Copies a specific connector.
        /// </summary>
        /// <param name="name">The new name of the new connector.</param>
        /// <param name="id">The identifier of the connector to copy.</param>
        Task CopyConnectorAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> name);
        
        /// <summary>
        /// Copies a specific connector.
        /// </summary>
        /// <param name="name">The new name of the new connector.</param>
        /// <param name="id">The identifier of the connector to copy.</param>
        Task CopyConnectorAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> name, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Copies a schema field in a specific connector
        /// </summary>
        /// <param name="fieldName">The name of the field for the copied row.</param>
        /// <param name="schemaRowKey">The identifier of the row in the schema to copy.</param>
        /// <param name="connectorId">The identifier of the connector to copy.</param>
        Task CopyConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaRowKey, ZenmeDor.GroupedNameValueCollectionKey fieldName);
        
        /// <summary>
        /// Copies a schema field in a specific connector
        /// </summary>
        /// <param name="fieldName">The name of the field for the copied row.</param>
        /// <param name="schemaRowKey">The identifier of the row in the schema to copy.</param>
        /// <param name="connectorId">The identifier of the connector to copy.</param>
        Task CopyConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaRowKey, ZenmeDor.GroupedNameValueCollectionKey fieldName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the registered connectors on the system.
        /// </summary>
        /// <returns>The connector factory from the system.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails> GetRegisteredConnectorFactoryAsync(System.Collections.Generic.IEnumerable<string> connectorType);
        
        /// <summary>
        /// Gets the registered connectors on the system.
        /// </summary>
        /// <returns>The connector factory from the system.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails> GetRegisteredConnectorFactoryAsync(System.Collections.Generic.IEnumerable<string> connectorType, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Removes a schema row.
        /// </summary>
        /// <param name="schemaKey">The row identifier indicating which row to remove.</param>
        /// <param name="connectorId">The identifier of the connector to remove the schema row from.</param>
        Task DeleteConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaKey);
        
        /// <summary>
        /// Removes a schema row.
        /// </summary>
        /// <param name="schemaKey">The row identifier indicating which row to remove.</param>
        /// <param name="connectorId">The identifier of the connector to remove the schema row from.</param>
        Task DeleteConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaKey, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a series of schema rows.
        /// </summary>
        /// <param name="schemaKeys">A collecion of row identifiers indicating which rows to remove.</param>
        /// <param name="connectorId">The identifier of the connector to remove the schema rows from.</param>
        Task DeleteConnectorSchemaRowsAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys);
        
        /// <summary>
        /// Deletes a series of schema rows.
        /// </summary>
        /// <param name="schemaKeys">A collecion of row identifiers indicating which rows to remove.</param>
        /// <param name="connectorId">The identifier of the connector to remove the schema rows from.</param>
        Task DeleteConnectorSchemaRowsAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a specific polling timing information.
        /// </summary>
        /// <param name="connectorId">The connector to remove the information from.</param>
        /// <param name="timingId">The identifier of the timing to remove.</param>
        Task DeleteConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId);
        
        /// <summary>
        /// Deletes a specific polling timing information.
        /// </summary>
        /// <param name="connectorId">The connector to remove the information from.</param>
        /// <param name="timingId">The identifier of the timing to remove.</param>
        Task DeleteConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a specific get all timing information.
        /// </summary>
        /// <param name="connectorId">The connector to remove the information from.</param>
        /// <param name="timingId">The identifier of the timing to remove.</param>
        Task DeleteConnectorGetAllEntitiesTimingAsync(System.Guid connectorId, System.Guid timingId);
        
        /// <summary>
        /// Deletes a specific get all timing information.
        /// </summary>
        /// <param name="connectorId">The connector to remove the information from.</param>
        /// <param name="timingId">The identifier of the timing to remove.</param>
        Task DeleteConnectorGetAllEntitiesTimingAsync(System.Guid connectorId, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Applies a schema provider to a connector.
        /// </summary>
        /// <param name="providerName">The name of the schema provider to apply.</param>
        /// <param name="id">The identifier of the connector to apply the schema provider to.</param>
        Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName);
        
        /// <summary>
        /// Applies a schema provider to a connector.
        /// </summary>
        /// <param name="providerName">The name of the schema provider to apply.</param>
        /// <param name="id">The identifier of the connector to apply the schema provider to.</param>
        Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Reverts the connector to a fixed schema.
        /// </summary>
        /// <param name="id">The identifier of the connector to revert to a fixed schema.</param>
        Task RevertToFixedSchemaAsync(System.Guid id);
        
        /// <summary>
        /// Reverts the connector to a fixed schema.
        /// </summary>
        /// <param name="id">The identifier of the connector to revert to a fixed schema.</param>
        Task RevertToFixedSchemaAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the fixed schema by the factory type.
        /// </summary>
        /// <param name="factoryType">The type of the factory to get the fixed schema from.</param>
        /// <returns>The schema.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> FixedSchemaAsync(System.Collections.Generic.IEnumerable<string> factoryType);
        
        /// <summary>
        /// Gets the fixed schema by the factory type.
        /// </summary>
        /// <param name="factoryType">The type of the factory to get the fixed schema from.</param>
        /// <returns>The schema.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> FixedSchemaAsync(System.Collections.Generic.IEnumerable<string> factoryType, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the schema providers of a connector.
        /// </summary>
        /// <param name="factoryName">The factory name to get providers for.</param>
        /// <returns>The schema providers of the connector.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersForFactoryAsync(System.Collections.Generic.IEnumerable<string> factoryName);
        
        /// <summary>
        /// Gets the schema providers of a connector.
        /// </summary>
        /// <param name="factoryName">The factory name to get providers for.</param>
        /// <returns>The schema providers of the connector.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersForFactoryAsync(System.Collections.Generic.IEnumerable<string> factoryName, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the schema providers of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector, to get the schema providers of.</param>
        /// <returns>The schema providers of the connector.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersAsync(System.Guid id);
        
        /// <summary>
        /// Gets the schema providers of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector, to get the schema providers of.</param>
        /// <returns>The schema providers of the connector.</returns>
        Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the schema providers of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector, to use the schema provider on.</param>
        /// <param name="providerName">The schema providers to get the schema of.</param>
        /// <returns>The schema of the connector.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> SchemaProviderApplicationResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName);
        
        /// <summary>
        /// Gets the schema providers of a connector.
        /// </summary>
        /// <param name="id">The identifier of the connector, to use the schema provider on.</param>
        /// <param name="providerName">The schema providers to get the schema of.</param>
        /// <returns>The schema of the connector.</returns>
        Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> SchemaProviderApplicationResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a value indicating whether the specified connector, supports polling.
        /// </summary>
        /// <param name="id">The identifier of the connector to check polling of.</param>
        /// <returns>if the connector supports polling.</returns>
        Task<bool> ConnectorSupportsPollingAsync(System.Guid id);
        
        /// <summary>
        /// Gets a value indicating whether the specified connector, supports polling.
        /// </summary>
        /// <param name="id">The identifier of the connector to check polling of.</param>
        /// <returns>if the connector supports polling.</returns>
        Task<bool> ConnectorSupportsPollingAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a value indicating whether a connector supports deleting.
        /// </summary>
        /// <param name="id">The identifier of the connector to check.</param>
        /// <returns>if the connector supports deleting.</returns>
        Task<bool> ConnectorSupportsDeletingAsync(System.Guid id);
        
        /// <summary>
        /// Gets a value indicating whether a connector supports deleting.
        /// </summary>
        /// <param name="id">The identifier of the connector to check.</param>
        /// <returns>if the connector supports deleting.</returns>
        Task<bool> ConnectorSupportsDeletingAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a value indicating whether a connector supports saving.
        /// </summary>
        /// <param name="id">The identifier of the connector to check.</param>
        /// <returns>if the connector supports saving.</returns>
        Task<bool> ConnectorSupportsSavingAsync(System.Guid id);
        
        /// <summary>
        /// Gets a value indicating whether a connector supports saving.
        /// </summary>
        /// <param name="id">The identifier of the connector to check.</param>
        /// <returns>if the connector supports saving.</returns>
        Task<bool> ConnectorSupportsSavingAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets the description of a connector factory.
        /// </summary>
        /// <param name="connectorPlugInId">The identifier of the connector plug-in type to get the description of.</param>
        /// <returns>The description of the connector factory.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorDescriptionAsync(System.Collections.Generic.IEnumerable<string> connectorPlugInId);
        
        /// <summary>
        /// Gets the description of a connector factory.
        /// </summary>
        /// <param name="connectorPlugInId">The identifier of the connector plug-in type to get the description of.</param>
        /// <returns>The description of the connector factory.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ObservableCollection<string>> GetConnectorDescriptionAsync(System.Collections.Generic.IEnumerable<string> connectorPlugInId, System.Threading.CancellationToken cancellationToken);
    }

}
