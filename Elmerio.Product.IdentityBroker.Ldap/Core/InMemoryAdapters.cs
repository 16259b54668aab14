using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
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
            _Root = new ContainerMetadata(Guid.NewGuid(), DistinguishedName.RootDN);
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
            return _Adapters.SelectMany(adapter => adapter.Snapshot()).ToList().AsQueryable();
        }

        /// <summary>Whether the name and password belong to an entity whose password was set.</summary>
        public bool CheckEntityPassword(DistinguishedName dn, string password)
        {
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

    /// <summary>A container.</summary>
    public class ContainerMetadata : IContainerMetadata
    {
        /// <summary>Creates the container.</summary>
        public ContainerMetadata(Guid containerId, DistinguishedName dn)
        {
            ContainerId = containerId.ToString();
            DN = dn;
        }

        /// <inheritdoc />
        public string ContainerId { get; private set; }

        /// <inheritdoc />
        public DistinguishedName DN { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return DN.ToString();
        }
    }

    /// <summary>The configuration of an in-memory adapter.</summary>
    public class AdapterConfiguration : IAdapterConfiguration
    {
        /// <summary>Creates the configuration.</summary>
        public AdapterConfiguration(Guid id, string containerName, bool enabled, string objectClass)
        {
            Id = id;
            ContainerName = containerName;
            Enabled = enabled;
            ObjectClass = objectClass;
        }

        /// <inheritdoc />
        public Guid Id { get; private set; }
        /// <inheritdoc />
        public string ContainerName { get; private set; }
        /// <inheritdoc />
        public bool Enabled { get; private set; }
        /// <inheritdoc />
        public string ObjectClass { get; private set; }
    }

    /// <summary>The outcome of saving entities.</summary>
    public class SaveEntityResultsReport : ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>
    {
        /// <summary>Creates the report.</summary>
        public SaveEntityResultsReport(IEnumerable<IAdapterEntity> successful, IEnumerable<KeyValuePair<IAdapterEntity, Exception>> failures)
        {
            Successful = successful.ToList();
            Failures = failures.ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IAdapterEntity> Successful { get; private set; }
        /// <inheritdoc />
        public IEnumerable<KeyValuePair<IAdapterEntity, Exception>> Failures { get; private set; }
    }

    /// <summary>The outcome of deleting entities.</summary>
    public class SaveKeyedResultsReport : ISaveKeyedResultsReport<Guid>
    {
        /// <summary>Creates the report.</summary>
        public SaveKeyedResultsReport(IEnumerable<Guid> successful, IEnumerable<KeyValuePair<Guid, Exception>> failures)
        {
            Successful = successful.ToList();
            Failures = failures.ToList();
        }

        /// <inheritdoc />
        public IEnumerable<Guid> Successful { get; private set; }
        /// <inheritdoc />
        public IEnumerable<KeyValuePair<Guid, Exception>> Failures { get; private set; }
    }

    /// <summary>
    /// An adapter whose entities live in memory. Entities handed out are the stored instances, so
    /// updates copy into them; each change is written to the change log.
    /// </summary>
    public class InMemoryAdapter : IOperationalAdapter, IAdapter, IAdapterContext
    {
        private readonly object _Lock = new object();
        private readonly List<AdapterEntity> _Entities = new List<AdapterEntity>();
        private readonly List<ContainerMetadata> _Containers = new List<ContainerMetadata>();
        private readonly Dictionary<Guid, byte[]> _Passwords = new Dictionary<Guid, byte[]>();
        private readonly Dictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration> _FieldConfiguration = new Dictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration>();
        private readonly ChangeLogEngine _ChangeLog;
        private readonly INotificationMessageService _MessageService;
        private readonly ContainerMetadata _Container;

        /// <summary>Creates the adapter from its &lt;Adapter&gt; element.</summary>
        public InMemoryAdapter(XElement element, ChangeLogEngine changeLog, INotificationMessageService messageService)
        {
            _ChangeLog = changeLog;
            _MessageService = messageService;
            var id = Guid.Parse((string)element.Attribute("id"));
            var containerName = (string)element.Attribute("containerName");
            var objectClass = (string)element.Attribute("objectClass");
            Configuration = new AdapterConfiguration(id, containerName, (bool?)element.Attribute("enabled") ?? true, objectClass);
            var fields = new List<IEntitySchemaFieldDefinition>();
            foreach (var field in element.Elements("Field"))
            {
                var definition = new EntitySchemaFieldDefinition(
                    (string)field.Attribute("name"),
                    (ZenmeDor.ValueType)Enum.Parse(typeof(ZenmeDor.ValueType), (string)field.Attribute("type") ?? "String"),
                    (bool?)field.Attribute("multiValued") ?? false,
                    (bool?)field.Attribute("readOnly") ?? false);
                fields.Add(definition);
                _FieldConfiguration[definition.FieldName] = new EntitySchemaFieldConfiguration(
                    field.Attribute("id") == null ? Guid.NewGuid() : Guid.Parse((string)field.Attribute("id")),
                    (bool?)field.Attribute("required") ?? false);
            }
            Schema = new EntitySchema(objectClass, fields);
            EntitySchemas.Register(id, Schema);
            _Container = new ContainerMetadata(Guid.NewGuid(), (DistinguishedName)("OU=" + containerName + "," + DistinguishedName.RootDN));
            _Containers.Add(_Container);
            DistinguishedNameTemplate = new DistinguishedNameTemplate((string)element.Attribute("dnTemplate") ?? "CN={cn}", _Container.DN);
        }

        /// <inheritdoc />
        public IAdapter Adapter
        {
            get { return this; }
        }

        /// <inheritdoc />
        public IAdapterConfiguration Configuration { get; private set; }

        /// <inheritdoc />
        public IEntitySchema Schema { get; private set; }

        /// <inheritdoc />
        public string ObjectClass
        {
            get { return Configuration.ObjectClass; }
        }

        /// <inheritdoc />
        public Guid Partition
        {
            get { return Configuration.Id; }
        }

        /// <inheritdoc />
        public IDistinguishedNameTemplate DistinguishedNameTemplate { get; private set; }

        /// <summary>The adapter's containers.</summary>
        public IEnumerable<IContainerMetadata> Containers
        {
            get
            {
                lock (_Lock) return _Containers.ToList();
            }
        }

        /// <inheritdoc />
        public IDictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration> GetAdapterSchemaConfiguration()
        {
            return _FieldConfiguration;
        }

        /// <inheritdoc />
        public IAdapterContext GetContext()
        {
            return this;
        }

        /// <inheritdoc />
        public IQueryable<IAdapterEntity> GetEntities()
        {
            return Snapshot().AsQueryable();
        }

        /// <summary>The stored entities at this moment.</summary>
        public IList<IAdapterEntity> Snapshot()
        {
            lock (_Lock) return _Entities.Cast<IAdapterEntity>().ToList();
        }

        /// <inheritdoc />
        public IBaseLevelResult GetEntitiesBaseLevel(string distinguishedName)
        {
            var dn = Rfc2251.RfcRequestBase.TryParse(distinguishedName);
            lock (_Lock)
            {
                return new BaseLevelResult(
                    _Containers.Where(container => container.DN == dn).Cast<IContainerMetadata>().ToList(),
                    _Entities.Where(entity => entity.DN == dn).Cast<IAdapterEntity>().ToList());
            }
        }

        /// <inheritdoc />
        public void AddNewContainer(Container container)
        {
            lock (_Lock)
            {
                if (_Containers.Any(existing => existing.DN == container.DN)) return;
                _Containers.Add(new ContainerMetadata(container.ContainerId, container.DN));
            }
        }

        /// <inheritdoc />
        public Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> AddEntityAsync(IAdapterEntity entity)
        {
            return AddEntitiesAsync(new[] { entity });
        }

        /// <inheritdoc />
        public Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> AddEntitiesAsync(IEnumerable<IAdapterEntity> entities)
        {
            return Save(entities, AddOne);
        }

        /// <inheritdoc />
        public Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> UpdateEntityAsync(IAdapterEntity entity)
        {
            return UpdateEntitiesAsync(new[] { entity });
        }

        /// <inheritdoc />
        public Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> UpdateEntitiesAsync(IEnumerable<IAdapterEntity> entities)
        {
            return Save(entities, UpdateOne);
        }

        /// <inheritdoc />
        public Task<ISaveKeyedResultsReport<Guid>> DeleteEntityAsync(Guid entityId)
        {
            return DeleteEntitiesAsync(new[] { entityId });
        }

        /// <inheritdoc />
        public Task<ISaveKeyedResultsReport<Guid>> DeleteEntitiesAsync(IEnumerable<Guid> entityIds)
        {
            var successful = new List<Guid>();
            var failures = new List<KeyValuePair<Guid, Exception>>();
            foreach (var id in entityIds.ToList())
            {
                lock (_Lock)
                {
                    var stored = _Entities.FirstOrDefault(entity => entity.EntityId == id);
                    if (stored == null)
                    {
                        failures.Add(new KeyValuePair<Guid, Exception>(id, new KeyNotFoundException(id.ToString())));
                        continue;
                    }
                    _Entities.Remove(stored);
                    _Passwords.Remove(id);
                    _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.Delete, stored.DN, null, string.Empty);
                    successful.Add(id);
                }
            }
            Reflected(successful.Count);
            return Task.FromResult<ISaveKeyedResultsReport<Guid>>(new SaveKeyedResultsReport(successful, failures));
        }

        /// <inheritdoc />
        public Task SetPasswordAsync(Guid entityId, string password)
        {
            lock (_Lock)
            {
                if (_Entities.All(entity => entity.EntityId != entityId)) throw new KeyNotFoundException(entityId.ToString());
                _Passwords[entityId] = Hash(password);
            }
            return Task.FromResult(0);
        }

        /// <inheritdoc />
        public Task ChangePasswordAsync(Guid entityId, string currentPassword, string newPassword)
        {
            lock (_Lock)
            {
                byte[] stored;
                if (!_Passwords.TryGetValue(entityId, out stored) || !stored.SequenceEqual(Hash(currentPassword ?? string.Empty)))
                {
                    throw new ElmerioSecurityException(entityId.ToString());
                }
                _Passwords[entityId] = Hash(newPassword);
            }
            return Task.FromResult(0);
        }

        /// <summary>Whether the entity of the DN has this password.</summary>
        public bool CheckPassword(DistinguishedName dn, string password)
        {
            lock (_Lock)
            {
                var entity = _Entities.FirstOrDefault(item => item.DN == dn);
                byte[] stored;
                return entity != null && _Passwords.TryGetValue(entity.EntityId, out stored) && stored.SequenceEqual(Hash(password));
            }
        }

        private Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> Save(IEnumerable<IAdapterEntity> entities, Action<IAdapterEntity> save)
        {
            var successful = new List<IAdapterEntity>();
            var failures = new List<KeyValuePair<IAdapterEntity, Exception>>();
            foreach (var entity in entities.ToList())
            {
                try
                {
                    lock (_Lock) save(entity);
                    successful.Add(entity);
                }
                catch (Exception ex)
                {
                    failures.Add(new KeyValuePair<IAdapterEntity, Exception>(entity, ex));
                }
            }
            Reflected(successful.Count);
            return Task.FromResult<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>>(new SaveEntityResultsReport(successful, failures));
        }

        private void AddOne(IAdapterEntity entity)
        {
            var dn = (DistinguishedName)DistinguishedNameTemplate.DistinguishedName(entity);
            if (_Entities.Any(existing => existing.DN == dn || existing.EntityId == entity.EntityId)) throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} exists.", dn));
            // The added instance itself is stored, so callers that keep it (the gateway's entity cache)
            // see later updates, which copy into the stored instance.
            var stored = entity as AdapterEntity;
            if (stored == null)
            {
                stored = new AdapterEntity { EntityId = entity.EntityId };
                stored.CopyFrom(entity);
            }
            stored.PartitionId = Configuration.Id;
            stored.ContainerId = _Container.ContainerId;
            stored.DN = dn;
            entity.DN = dn;
            _Entities.Add(stored);
            _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.Add, dn, null, ChangeText.Describe(Schema, null, stored));
        }

        private void UpdateOne(IAdapterEntity entity)
        {
            var stored = _Entities.FirstOrDefault(existing => existing.EntityId == entity.EntityId);
            if (stored == null) throw new KeyNotFoundException(entity.EntityId.ToString());
            var newDN = (DistinguishedName)DistinguishedNameTemplate.DistinguishedName(entity);
            if (newDN != stored.DN && _Entities.Any(existing => existing.DN == newDN)) throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} exists.", newDN));
            var before = (AdapterEntity)stored.Clone();
            stored.CopyFrom(entity);
            stored.DN = newDN;
            stored.ModifiedTime = DateTime.UtcNow;
            entity.DN = newDN;
            if (before.DN != newDN) _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.ModifyDN, before.DN, newDN, string.Empty);
            var changes = ChangeText.Describe(Schema, before, stored);
            if (changes.Length > 0) _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.Modify, newDN, null, changes);
        }

        /// <summary>Tells the subscribers (the root DSE's last change number) that saved changes are in the store.</summary>
        private void Reflected(int changes)
        {
            if (changes > 0) _MessageService.NotifyRegisteredSinksOfMessage<IAdapterReflectChangedEntitiesCompletedEvent>(new ReflectChangedEntitiesCompletedEvent(changes));
        }

        private class ReflectChangedEntitiesCompletedEvent : IAdapterReflectChangedEntitiesCompletedEvent, IReflectChangesReport
        {
            public ReflectChangedEntitiesCompletedEvent(int changesSum)
            {
                ChangesSum = changesSum;
            }

            public IReflectChangesReport Report
            {
                get { return this; }
            }

            public int ChangesSum { get; private set; }
        }

        private static byte[] Hash(string password)
        {
            using (var sha = SHA256.Create()) return sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
        }
    }

    /// <summary>The containers and entities at one DN.</summary>
    public class BaseLevelResult : IBaseLevelResult
    {
        /// <summary>Creates the result.</summary>
        public BaseLevelResult(IEnumerable<IContainerMetadata> containers, IEnumerable<IAdapterEntity> entities)
        {
            Containers = containers;
            Entities = entities;
        }

        /// <inheritdoc />
        public IEnumerable<IContainerMetadata> Containers { get; private set; }
        /// <inheritdoc />
        public IEnumerable<IAdapterEntity> Entities { get; private set; }
    }

    /// <summary>
    /// Writes the changes between two versions of an entity in the change log's text form.
    /// </summary>
    public static class ChangeText
    {
        /// <summary>"field:+ value" for added values, "field:= new:= old" for replaced single values, "field:- value" for removed ones, joined by ";".</summary>
        public static string Describe(IEntitySchema schema, IAdapterEntity before, IAdapterEntity after)
        {
            var parts = new List<string>();
            foreach (var field in schema)
            {
                var name = field.Key.ValueName;
                var oldValues = before == null ? new List<string>() : MultiValueValuesAdapter.ToStrings(before.GetValueEntry(name)).ToList();
                var newValues = MultiValueValuesAdapter.ToStrings(after.GetValueEntry(name)).ToList();
                if (!field.Value.MultiValued && oldValues.Count == 1 && newValues.Count == 1)
                {
                    if (oldValues[0] != newValues[0]) parts.Add(name + ":= " + Escape(newValues[0]) + ":= " + Escape(oldValues[0]));
                    continue;
                }
                parts.AddRange(newValues.Except(oldValues).Select(value => name + ":+ " + Escape(value)));
                parts.AddRange(oldValues.Except(newValues).Select(value => name + ":- " + Escape(value)));
            }
            return string.Join(";", parts);
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace(";", "\\;");
        }
    }
}
