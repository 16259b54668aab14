/*
 * Builds one InMemoryAdapter per <Adapter> child element and answers repository queries over all
 * of them. A root container at the root DN sits above every adapter's containers. Lookups by id or
 * container name scan the adapter list in configuration order and return the first match. Entity
 * and container queries return snapshots taken at call time. Password checks ask every adapter in
 * turn. All adapters share the one change log and message service passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.ChangeLog.Entity;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>
    /// The Identity Broker adapters held in memory, built from the &lt;AdapterEngine&gt; configuration:
    /// each adapter serves its entities under OU=container,DC=IdentityBroker and writes its changes to the change log.
    /// </summary>
    public class AdapterEngine : IAdapterEngine, IAdapterRepository, IElmerioEnginePlugIn
    {
        private readonly List<InMemoryAdapter> _Adapters;
        private readonly ContainerMetadata _Root;

        /// <summary>Creates the adapters from their configuration; they report their saved changes through the message service.</summary>
        public AdapterEngine(XElement adaptersElement, ChangeLogEngine changeLog, INotificationMessageService messageService)
        {
            if (adaptersElement == null) throw new ArgumentNullException("adaptersElement");
            if (changeLog == null) throw new ArgumentNullException("changeLog");
            if (messageService == null) throw new ArgumentNullException("messageService");
            // The root container gets a fresh id on each construction, so its ContainerId is not
            // stable across restarts.
            _Root = new ContainerMetadata(Guid.NewGuid(), DistinguishedName.RootDN);
            // ToList builds all adapters here, in element order; a malformed <Adapter> element
            // makes this constructor throw.
            _Adapters = adaptersElement.Elements("Adapter").Select(element => new InMemoryAdapter(element, changeLog, messageService)).ToList();
        }

        /// <inheritdoc />
        public IAdapterRepository AdapterRepository
        {
            get { return this; }
        }

        /// <inheritdoc />
        public IQueryable<IContainerMetadata> ContainerMetadata
        {
            // The root is listed first, then each adapter's containers in adapter order. ToList
            // fixes the result, so containers added later are not seen by a query already
            // returned.
            get { return new IContainerMetadata[] { _Root }.Concat(_Adapters.SelectMany(adapter => adapter.Containers)).ToList().AsQueryable(); }
        }

        /// <inheritdoc />
        public IAdapterConfiguration GetAdapterConfiguration(Guid adapterId)
        {
            var adapter = GetAdapter(adapterId);
            return adapter == null ? null : adapter.Configuration;
        }

        /// <inheritdoc />
        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> GetAdapterSchemaTypes(Guid adapterId)
        {
            var adapter = GetAdapter(adapterId);
            // An unknown adapter id gives an empty map rather than null.
            return adapter == null
                ? new Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType>()
                : adapter.Adapter.Schema.ToDictionary(field => field.Key, field => field.Value.ValueType);
        }

        /// <inheritdoc />
        public IEnumerable<IOperationalAdapter> GetAdapters()
        {
            return _Adapters;
        }

        /// <inheritdoc />
        public IOperationalAdapter GetAdapter(string containerName)
        {
            // Container names match regardless of case; if two adapters share a name, the first
            // configured one wins.
            return _Adapters.FirstOrDefault(adapter => string.Equals(adapter.Configuration.ContainerName, containerName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <inheritdoc />
        public IOperationalAdapter GetAdapter(Guid adapterId)
        {
            return _Adapters.FirstOrDefault(adapter => adapter.Configuration.Id == adapterId);
        }

        /// <inheritdoc />
        public Guid? GetAdapterId(string containerName)
        {
            var adapter = GetAdapter(containerName);
            return adapter == null ? (Guid?)null : adapter.Configuration.Id;
        }

        /// <inheritdoc />
        public IQueryable<IAdapterEntity> GetEntities()
        {
            // Each adapter's Snapshot copies its list under its own lock, so the combined list is
            // not one atomic view across adapters.
            return _Adapters.SelectMany(adapter => adapter.Snapshot()).ToList().AsQueryable();
        }

        /// <summary>Whether the name and password belong to an entity whose password was set.</summary>
        public bool CheckEntityPassword(DistinguishedName dn, string password)
        {
            // True when any adapter holds an entity at that DN with a matching stored password
            // hash.
            return _Adapters.Any(adapter => adapter.CheckPassword(dn, password));
        }

        /// <inheritdoc />
        public IEnumerator<IOperationalAdapter> GetEnumerator()
        {
            return GetAdapters().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc />
        public void Initialize()
        {
        }

        /// <inheritdoc />
        public void Start()
        {
        }

        /// <inheritdoc />
        public void Stop()
        {
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
