
namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "11.15.4.0 (NJsonSchema v9.10.29.0 (Newtonsoft.Json v9.0.0.0))")]
    public interface ILinkEntityClient
    {
        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetConnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetConnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetUnconnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerSearchResults> GetUnconnectedLockerEntitiesAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetConnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetConnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetUnconnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SearchResults> GetUnconnectedAdapterEntitiesAsync(System.Guid adapterId, Elmerio.Product.IdentityBroker.SearchInformation searchInformation, System.Threading.CancellationToken cancellationToken);
    }
}
