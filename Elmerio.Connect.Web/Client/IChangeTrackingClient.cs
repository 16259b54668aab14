namespace Elmerio.Connect.Web.Client
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using ZenmeDor;
    using System;

    [GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IChangeTrackingClient
    {
        /// <summary>
        /// Gets origin records by entityId and field.
        /// </summary>
        /// <param name="entityId">The ID of the entity to get.</param>
        /// <param name="partitionId">The ID of the partition the entity is under.</param>
        /// <param name="field">Enumerable list of fields to query.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord"/> that contains lists of origins.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord> GetOriginRecordsAsync(System.Guid entityId, System.Guid partitionId, IEnumerable<string> field); 
        
        /// <summary>
        /// Gets origin records by entityId and field.
        /// </summary>
        /// <param name="entityId">The ID of the entity to get.</param>
        /// <param name="partitionId">The ID of the partition the entity is under.</param>
        /// <param name="field">Enumerable list of fields to query.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord"/> that contains lists of origins.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord> GetOriginRecordsAsync(System.Guid entityId, System.Guid partitionId, IEnumerable<string> field, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets plugin entity display information by entityId.
        /// </summary>
        /// <param name="entityId">The ID of the entity to get.</param>
        /// <param name="partitionId">The ID of the partition the entity is under.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation"/> that contains plugin display information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation> GetPlugInEntityDisplayInformationAsync(System.Guid entityId, System.Guid partitionId);
        
        /// <summary>
        /// Gets plugin entity display information by entityId.
        /// </summary>
        /// <param name="entityId">The ID of the entity to get.</param>
        /// <param name="partitionId">The ID of the partition the entity is under.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation"/> that contains plugin display information.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation> GetPlugInEntityDisplayInformationAsync(System.Guid entityId, System.Guid partitionId, System.Threading.CancellationToken cancellationToken);
    }
}
