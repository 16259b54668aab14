/*
 * Implements the updatable partition context so that every query returns empty results and every
 * write, delete or container operation does nothing. A component that needs a context can run with
 * this one without reading or persisting any data. TryGetContainerBaseLevel reports nothing found.
 */
using System;
using Framework = ZenmeDor;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;

namespace Elmerio.Product.IdentityBroker
{
    public class DummyAdapterEntityPartitionUpdatableContext : IAdapterEntityPartitionUpdatableContext
    {
        public IQueryable<IAdapterEntity> Entities
        {
            // Builds a new empty queryable on each access, so callers always see zero entities.
            get { return Enumerable.Empty<IAdapterEntity>().AsQueryable(); }
        }
        /// <summary>
        /// Does nothing, so updates queued here are never recorded.
        /// </summary>
        public void UpdateOnSubmit(IAdapterEntity item)
        {
        }

        public Guid PartitionId
        {
            get { return Guid.Empty; }
        }

        /// <summary>
        /// Both partitionId and keys are ignored. The result is a new zero-length array on each
        /// call, whatever is asked for.
        /// </summary>
        public IAdapterEntity[] GetEntities(Guid partitionId, IEnumerable<Framework.MultiKeyValue<AdapterEntityValueCollectionKey>> keys)
        {
            return new IAdapterEntity[0];
        }
        /// <summary>
        /// Inserts and deletes are dropped right away. Entities stays empty even after
        /// SubmitChanges.
        /// </summary>
        public void InsertOnSubmit(IAdapterEntity record)
        {
        }

        public void InsertAllOnSubmit(IEnumerable<IAdapterEntity> records)
        {
        }

        public void DeleteOnSubmit(IAdapterEntity record)
        {
        }

        public void DeleteAllOnSubmit(IEnumerable<IAdapterEntity> records)
        {
        }

        /// <summary>
        /// Holds no resources, so disposing it releases nothing, and using it again afterwards
        /// behaves the same.
        /// </summary>
        public void Dispose()
        {
        }

        public void Clean()
        {
        }

        /// <summary>
        /// Has nothing to commit, because no earlier call recorded any change.
        /// </summary>
        public void SubmitChanges()
        {
        }

        public void DeletePartition(Guid partitionID)
        {
        }

        public void DeletePartitionItems(Guid partitionID)
        {
        }

        public void RemovePartitionFields(Guid partitionId, IEnumerable<AdapterEntityValueCollectionKey> keys)
        {
        }

        /// <summary>
        /// The out value is always null and the result always false. Callers that check the return
        /// value before using container never touch the null.
        /// </summary>
        public bool TryGetContainerBaseLevel(DistinguishedName distinguishedName, out IContainerMetadata container)
        {
            container = null;
            return false;
        }

        public IEnumerable<IContainerMetadata> GetContainersOneLevel(DistinguishedName distinguishedName)
        {
            return Enumerable.Empty<IContainerMetadata>();
        }

        public IEnumerable<IContainerMetadata> GetContainersSubtree(DistinguishedName distinguishedName)
        {
            return Enumerable.Empty<IContainerMetadata>();
        }

        public void InsertContainers(IEnumerable<IContainer> addedItems)
        {
        }

        public void InsertMissingContainers(IEnumerable<IContainer> addedItems)
        {
        }

        public void InsertContainerAndAncestors(IContainer container)
        {
        }

        public void DeleteContainersCascade(IEnumerable<Guid> deletedItems)
        {
        }

        public void DeleteContainers(IEnumerable<Guid> deletedItems)
        {
        }

        public void DeleteUnusedContainers()
        {
        }

        public void SetRequired(IEnumerable<IContainer> containers, bool required)
        {
        }

        /// <summary>
        /// Like Entities, this is a fresh empty queryable on each access.
        /// </summary>
        public IQueryable<IContainer> Containers
        {
            get { return Enumerable.Empty<IContainer>().AsQueryable(); }
        }

        public void DeleteAllPartitionItems()
        {
        }

        /// <summary>
        /// This overload and the other GetEntities variants return a response built from two empty
        /// sequences, whatever distinguished name is given. Callers can enumerate the response
        /// without a null check.
        /// </summary>
        public IContainerQueryResponse GetEntitiesOneLevel()
        {
            return new ContainerQueryResponse(Enumerable.Empty<IContainerMetadata>(), Enumerable.Empty<IAdapterEntity>().AsQueryable());
        }

        public IContainerQueryResponse GetEntitiesSubtree()
        {
            return new ContainerQueryResponse(Enumerable.Empty<IContainerMetadata>(), Enumerable.Empty<IAdapterEntity>().AsQueryable());
        }

        public IContainerQueryResponse GetEntitiesBaseLevel(DistinguishedName distinguishedName)
        {
            return new ContainerQueryResponse(Enumerable.Empty<IContainerMetadata>(), Enumerable.Empty<IAdapterEntity>().AsQueryable());
        }

        public IContainerQueryResponse GetEntitiesOneLevel(DistinguishedName distinguishedName)
        {
            return new ContainerQueryResponse(Enumerable.Empty<IContainerMetadata>(), Enumerable.Empty<IAdapterEntity>().AsQueryable());
        }

        public IContainerQueryResponse GetEntitiesSubtree(DistinguishedName distinguishedName)
        {
            return new ContainerQueryResponse(Enumerable.Empty<IContainerMetadata>(), Enumerable.Empty<IAdapterEntity>().AsQueryable());
        }

        public void DeleteAllUnusedContainers()
        {
        }

        /// <summary>
        /// Always empty, so no entity is ever reported as broken.
        /// </summary>
        public IEnumerable<Guid> GetBrokenEntityIds(Guid partitionId)
        {
            return Enumerable.Empty<Guid>();
        }
    }
}
