namespace Elmerio.Connect.Web.Client
{
    using System.CodeDom.Compiler;
    using ZenmeDor;
    using System.Collections.ObjectModel;
    using System;

    [GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IAdapterGroupClient
    {
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterGroup>> GetAdapterGroupsAsync(); 
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterGroup>> GetAdapterGroupsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets an adapter group by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter group to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterGroup"/> that represents the adapter group.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterGroup> GetAdapterGroupAsync(System.Guid id); 
        
        /// <summary>
        /// Gets an adapter group by ID.
        /// </summary>
        /// <param name="id">The ID of the adapter group to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.AdapterGroup"/> that represents the adapter group.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterGroup> GetAdapterGroupAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds an adapter group.
        /// </summary>
        System.Threading.Tasks.Task AddAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup); 
        System.Threading.Tasks.Task AddAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Removes an adapter group.
        /// </summary>
        /// <param name="id">The ID of the adapter group to remove.</param>
        System.Threading.Tasks.Task RemoveAdapterGroupAsync(System.Guid id);
        
        /// <summary>
        /// Removes an adapter group.
        /// </summary>
        /// <param name="id">The ID of the adapter group to remove.</param>
        System.Threading.Tasks.Task RemoveAdapterGroupAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates an adapter group.
        /// </summary>
        System.Threading.Tasks.Task UpdateAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup); 
        System.Threading.Tasks.Task UpdateAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup, System.Threading.CancellationToken cancellationToken);
    }
}
