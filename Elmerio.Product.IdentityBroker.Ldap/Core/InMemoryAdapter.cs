/*
 * Serves one configured adapter from memory. At construction it reads its fields from XML, builds
 * and registers its schema, and creates its container OU=name under the root DN with a DN
 * template. Entities, containers and password hashes live in lists and dictionaries guarded by one
 * lock. Adds and updates go through Save, which applies each entity under the lock, gathers
 * successes and failures, and then notifies subscribers. Every add, rename, modification and
 * delete is recorded in the shared change log with the adapter's id. Passwords are kept only as
 * SHA-256 hashes keyed by entity id.
 */
using System;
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
    /// An adapter whose entities live in memory. Entities handed out are the stored instances, so
    /// updates copy into them; each change is written to the change log.
    /// </summary>
    public class InMemoryAdapter : IOperationalAdapter, IAdapter, IAdapterContext
    {
        /// <summary>
        /// A single lock guards the entities, containers and passwords; each save, delete or
        /// password call takes it per item.
        /// </summary>
        private readonly object _Lock = new object();
        private readonly List<AdapterEntity> _Entities = new List<AdapterEntity>();
        private readonly List<ContainerMetadata> _Containers = new List<ContainerMetadata>();
        /// <summary>
        /// SHA-256 hashes by entity id; an entity without an entry has no password, and every check
        /// for it fails.
        /// </summary>
        private readonly Dictionary<Guid, byte[]> _Passwords = new Dictionary<Guid, byte[]>();
        /// <summary>
        /// Field configuration by field name, filled once in the constructor and handed out as this
        /// same dictionary.
        /// </summary>
        private readonly Dictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration> _FieldConfiguration = new Dictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration>();
        private readonly ChangeLogEngine _ChangeLog;
        private readonly INotificationMessageService _MessageService;
        private readonly ContainerMetadata _Container;

        /// <summary>Creates the adapter from its &lt;Adapter&gt; element.</summary>
        public InMemoryAdapter(XElement element, ChangeLogEngine changeLog, INotificationMessageService messageService)
        {
            _ChangeLog = changeLog;
            _MessageService = messageService;
            // Guid.Parse throws when the id attribute is missing or not a Guid, so every <Adapter>
            // element must carry one.
            var id = Guid.Parse((string)element.Attribute("id"));
            var containerName = (string)element.Attribute("containerName");
            var objectClass = (string)element.Attribute("objectClass");
            // Enabled defaults to true when the attribute is absent.
            Configuration = new AdapterConfiguration(id, containerName, (bool?)element.Attribute("enabled") ?? true, objectClass);
            var fields = new List<IEntitySchemaFieldDefinition>();
            foreach (var field in element.Elements("Field"))
            {
                // Type defaults to String; Enum.Parse here is case-sensitive and throws on an
                // unknown name. The multiValued and readOnly attributes default to false.
                var definition = new EntitySchemaFieldDefinition(
                    (string)field.Attribute("name"),
                    (ZenmeDor.ValueType)Enum.Parse(typeof(ZenmeDor.ValueType), (string)field.Attribute("type") ?? "String"),
                    (bool?)field.Attribute("multiValued") ?? false,
                    (bool?)field.Attribute("readOnly") ?? false);
                fields.Add(definition);
                // A field without an id attribute gets a new Guid on every construction. A
                // repeated field name overwrites the earlier configuration here, while both
                // definitions still go into the schema's field list.
                _FieldConfiguration[definition.FieldName] = new EntitySchemaFieldConfiguration(
                    field.Attribute("id") == null ? Guid.NewGuid() : Guid.Parse((string)field.Attribute("id")),
                    (bool?)field.Attribute("required") ?? false);
            }
            Schema = new EntitySchema(objectClass, fields);
            EntitySchemas.Register(id, Schema);
            // The container DN is "OU=" plus the container name before the root DN, so
            // containerName Users gives OU=Users followed by the root DN.
            _Container = new ContainerMetadata(Guid.NewGuid(), (DistinguishedName)("OU=" + containerName + "," + DistinguishedName.RootDN));
            _Containers.Add(_Container);
            // Without a dnTemplate attribute, entity names follow CN={cn}, applied under the
            // container's DN.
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
                // A copy is returned so callers can enumerate while AddNewContainer changes the
                // list.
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
            // Only exact DN matches are returned, so children below the DN are not included.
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
                // A container whose DN already exists is ignored silently, keeping the first
                // container's id.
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
            // The ids are read once up front. Each id then takes the lock on its own, so other
            // calls may run between two deletions.
            foreach (var id in entityIds.ToList())
            {
                lock (_Lock)
                {
                    var stored = _Entities.FirstOrDefault(entity => entity.EntityId == id);
                    if (stored == null)
                    {
                        // An unknown id becomes a failure entry and the remaining ids are still
                        // processed.
                        failures.Add(new KeyValuePair<Guid, Exception>(id, new KeyNotFoundException(id.ToString())));
                        continue;
                    }
                    _Entities.Remove(stored);
                    _Passwords.Remove(id);
                    // The password is dropped with the entity; the Delete record carries the old
                    // DN and an empty change text.
                    _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.Delete, stored.DN, null, string.Empty);
                    successful.Add(id);
                }
            }
            // Subscribers hear only the number of successful deletions, and nothing when there
            // were none.
            Reflected(successful.Count);
            return Task.FromResult<ISaveKeyedResultsReport<Guid>>(new SaveKeyedResultsReport(successful, failures));
        }

        /// <inheritdoc />
        public Task SetPasswordAsync(Guid entityId, string password)
        {
            lock (_Lock)
            {
                // The method is not async, so an unknown entity throws to the caller directly
                // rather than through a faulted task.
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
                // Both a missing stored password and a wrong current one raise the same exception;
                // a null current password is hashed as empty text.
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
                // The DN is compared as text regardless of case, unlike GetEntitiesBaseLevel,
                // which uses DN equality.
                var entity = _Entities.FirstOrDefault(item => string.Equals((string)item.DN, (string)dn, StringComparison.InvariantCultureIgnoreCase));
                byte[] stored;
                return entity != null && _Passwords.TryGetValue(entity.EntityId, out stored) && stored.SequenceEqual(Hash(password));
            }
        }

        private Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> Save(IEnumerable<IAdapterEntity> entities, Action<IAdapterEntity> save)
        {
            var successful = new List<IAdapterEntity>();
            var failures = new List<KeyValuePair<IAdapterEntity, Exception>>();
            // Each entity is applied under the lock on its own; an exception from AddOne or
            // UpdateOne is kept as that entity's failure and the loop goes on. The notification is
            // sent after the loop, outside the lock.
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
            // The DN is derived from the entity through the template. The add is refused when any
            // stored entity has that DN, ignoring case, or the same EntityId. The message names
            // the DN even when the clash was on the id.
            var dn = (DistinguishedName)DistinguishedNameTemplate.DistinguishedName(entity);
            if (_Entities.Any(existing => string.Equals((string)existing.DN, (string)dn, StringComparison.InvariantCultureIgnoreCase) || existing.EntityId == entity.EntityId)) throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} exists.", dn));
            // The added instance itself is stored, so callers that keep it (the gateway's entity cache)
            // see later updates, which copy into the stored instance.
            var stored = entity as AdapterEntity;
            if (stored == null)
            {
                stored = new AdapterEntity { EntityId = entity.EntityId };
                stored.CopyFrom(entity);
            }
            // Partition, container and DN are set by the adapter, overriding whatever the caller's
            // entity carried.
            stored.PartitionId = Configuration.Id;
            stored.ContainerId = _Container.ContainerId;
            stored.DN = dn;
            // The caller's entity also gets the DN; when it is the stored instance this is the
            // same assignment again.
            entity.DN = dn;
            _Entities.Add(stored);
            _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.Add, dn, null, ChangeText.Describe(Schema, null, stored));
        }

        private void UpdateOne(IAdapterEntity entity)
        {
            var stored = _Entities.FirstOrDefault(existing => existing.EntityId == entity.EntityId);
            if (stored == null) throw new KeyNotFoundException(entity.EntityId.ToString());
            var newDN = (DistinguishedName)DistinguishedNameTemplate.DistinguishedName(entity);
            // The new DN is checked against every other entity before anything is copied, so a
            // clash leaves the stored entity untouched.
            if (_Entities.Any(existing => existing != stored && string.Equals((string)existing.DN, (string)newDN, StringComparison.InvariantCultureIgnoreCase))) throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} exists.", newDN));
            // The clone keeps the old values and DN, for comparison once the copy below overwrites
            // the stored instance.
            var before = (AdapterEntity)stored.Clone();
            stored.CopyFrom(entity);
            stored.DN = newDN;
            stored.ModifiedTime = DateTime.UtcNow;
            entity.DN = newDN;
            // A rename is recorded before the modification, so it gets the lower change number.
            // Renaming CN=a to CN=b while changing a field gives a ModifyDN entry from CN=a to
            // CN=b, then a Modify entry targeting CN=b.
            if (before.DN != newDN) _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.ModifyDN, before.DN, newDN, string.Empty);
            var changes = ChangeText.Describe(Schema, before, stored);
            // A Modify entry is written only when ChangeText.Describe finds a difference between
            // the old and new values.
            if (changes.Length > 0) _ChangeLog.Record(Configuration.Id, ChangeLogChangeType.Modify, newDN, null, changes);
        }

        /// <summary>Tells the subscribers (the root DSE's last change number) that saved changes are in the store.</summary>
        private void Reflected(int changes)
        {
            // No event is sent when nothing was saved.
            if (changes > 0) _MessageService.NotifyRegisteredSinksOfMessage<IAdapterReflectChangedEntitiesCompletedEvent>(new ReflectChangedEntitiesCompletedEvent(changes));
        }

        /// <summary>
        /// The event is its own report, carrying the count of entities saved or deleted in one
        /// call.
        /// </summary>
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
            // A null password is hashed as empty text; the result is always 32 bytes, compared
            // byte by byte with SequenceEqual.
            using (var sha = SHA256.Create()) return sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
        }
    }
}
