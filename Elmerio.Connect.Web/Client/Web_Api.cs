namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.4.2.0")]
    public interface ILinkStatisticsClient
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkStatistics> GetLinkStatisticsAsync(System.Guid linkId);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkStatistics> GetLinkStatisticsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetAllLinkStatisticsAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetAllLinkStatisticsAsync(System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetRunningLinkStatisticsAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetRunningLinkStatisticsAsync(System.Threading.CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.4.3.0")]
    public interface ILockerClient
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerRemotingInformation>> GetLockerConfigurationsAsync();

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerRemotingInformation>> GetLockerConfigurationsAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerRemotingInformation> GetLockerConfigurationAsync(System.Guid id);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerRemotingInformation> GetLockerConfigurationAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerSchemaTypeValuePair>> GetLockerSchemaTypesAsync(System.Guid lockerId);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerSchemaTypeValuePair>> GetLockerSchemaTypesAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteLockerAsync(System.Guid id);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteLockerAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearLockerAsync(System.Guid id);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearLockerAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLockerCommentAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLockerCommentAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetLockerCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetLockerCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schemaConfiguration);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schemaConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowNameAsync(System.Guid lockerId, System.Guid rowId, string updatedName);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowNameAsync(System.Guid lockerId, System.Guid rowId, string updatedName, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowKeyAsync(System.Guid lockerId, System.Guid rowId, bool key);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowKeyAsync(System.Guid lockerId, System.Guid rowId, bool key, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowRequiredAsync(System.Guid lockerId, System.Guid rowId, bool required);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowRequiredAsync(System.Guid lockerId, System.Guid rowId, bool required, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowReadOnlyAsync(System.Guid lockerId, System.Guid rowId, bool readOnly);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowReadOnlyAsync(System.Guid lockerId, System.Guid rowId, bool readOnly, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowFactoryNameAsync(System.Guid lockerId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateLockerSchemaRowFactoryNameAsync(System.Guid lockerId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task CopyLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaRowKey, System.Collections.Generic.IEnumerable<string> fieldName);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task CopyLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaRowKey, System.Collections.Generic.IEnumerable<string> fieldName, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaKey);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaKey, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteLockerSchemaRowsAsync(System.Guid lockerId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteLockerSchemaRowsAsync(System.Guid lockerId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetLockerSchemaConfigurationAsync(System.Guid lockerId);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetLockerSchemaConfigurationAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> GetLockerImageAsync(System.Guid linkId);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> GetLockerImageAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.13.2.0 (NJsonSchema v9.10.21.0 (Newtonsoft.Json v9.0.0.0))")]
    public interface ILockerEntityClient
    {
        /// <summary>Searches the entities matching a search term.</summary>
        /// <returns>Search is valid.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> SearchEntitiesAsync(System.Guid partitionId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation);

        /// <summary>Searches the entities matching a search term.</summary>
        /// <returns>Search is valid.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> SearchEntitiesAsync(System.Guid partitionId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.4.3.0")]
    public interface ILockerStatisticsClient
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerStatistics> GetLockerStatisticsAsync(System.Guid lockerId);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerStatistics> GetLockerStatisticsAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerStatistics>> GetAllLockerStatisticsAsync();

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerStatistics>> GetAllLockerStatisticsAsync(System.Threading.CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.4.3.0")]
    public interface IProvisioningClient
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ProvisioningTaskFactoryDescriptionRemotingInformation>> GetProvisioningTaskFactoryDescriptionInformationAsync();

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ProvisioningTaskFactoryDescriptionRemotingInformation>> GetProvisioningTaskFactoryDescriptionInformationAsync(System.Threading.CancellationToken cancellationToken);
    }
}
