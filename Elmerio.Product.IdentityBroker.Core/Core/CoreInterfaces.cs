using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The Identity Broker adapters: each one serves its entities under a container of DC=IdentityBroker.
    /// </summary>
    public interface IAdapterEngine
    {
        /// <summary>The adapters and their data.</summary>
        IAdapterRepository AdapterRepository { get; }

        /// <summary>The configuration of an adapter.</summary>
        IAdapterConfiguration GetAdapterConfiguration(Guid adapterId);

        /// <summary>The value types of an adapter's schema fields.</summary>
        IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> GetAdapterSchemaTypes(Guid adapterId);
    }

    /// <summary>The adapters, their containers and their entities.</summary>
    public interface IAdapterRepository : IEnumerable<IOperationalAdapter>
    {
        /// <summary>Every adapter.</summary>
        IEnumerable<IOperationalAdapter> GetAdapters();

        /// <summary>The adapter of a container name, or null.</summary>
        IOperationalAdapter GetAdapter(string containerName);

        /// <summary>The adapter with the id, or null.</summary>
        IOperationalAdapter GetAdapter(Guid adapterId);

        /// <summary>The id of the adapter of a container name, or null.</summary>
        Guid? GetAdapterId(string containerName);

        /// <summary>Every container.</summary>
        IQueryable<IContainerMetadata> ContainerMetadata { get; }

        /// <summary>Every entity of every adapter.</summary>
        IQueryable<IAdapterEntity> GetEntities();
    }

    /// <summary>An adapter with its configuration.</summary>
    public interface IOperationalAdapter
    {
        /// <summary>The adapter.</summary>
        IAdapter Adapter { get; }

        /// <summary>Its configuration.</summary>
        IAdapterConfiguration Configuration { get; }
    }

    /// <summary>The configuration of an adapter.</summary>
    public interface IAdapterConfiguration
    {
        /// <summary>The adapter id.</summary>
        Guid Id { get; }

        /// <summary>The name of its container under DC=IdentityBroker.</summary>
        string ContainerName { get; }

        /// <summary>Whether the adapter serves requests.</summary>
        bool Enabled { get; }

        /// <summary>The object class of its entities.</summary>
        string ObjectClass { get; }
    }

    /// <summary>The configuration of one schema field.</summary>
    public interface IEntitySchemaFieldConfiguration
    {
        /// <summary>The field id.</summary>
        Guid Id { get; }

        /// <summary>Whether the field must have a value.</summary>
        bool Required { get; }
    }

    /// <summary>Builds an entity's DN from its values.</summary>
    public interface IDistinguishedNameTemplate
    {
        /// <summary>The template components, leaf first.</summary>
        IEnumerable<ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey>> Components { get; }

        /// <summary>The DN of the entity.</summary>
        IDistinguishedName DistinguishedName(IAdapterEntity entity);
    }

    /// <summary>One component of a DN template.</summary>
    public interface ITemplateDistinguishedNameComponentExecutor<in TEntity, out TKey>
    {
        /// <summary>The fields the component is made of.</summary>
        IEnumerable<TKey> GetKey();
    }

    /// <summary>An adapter: a typed store of entities.</summary>
    public interface IAdapter
    {
        /// <summary>The schema of its entities.</summary>
        IEntitySchema Schema { get; }

        /// <summary>The object class of its entities.</summary>
        string ObjectClass { get; }

        /// <summary>The partition (adapter) id.</summary>
        Guid Partition { get; }

        /// <summary>The DN template.</summary>
        IDistinguishedNameTemplate DistinguishedNameTemplate { get; }

        /// <summary>The field configurations, keyed like the schema.</summary>
        IDictionary<GroupedNameValueCollectionKey, IEntitySchemaFieldConfiguration> GetAdapterSchemaConfiguration();

        /// <summary>Its data.</summary>
        IAdapterContext GetContext();

        /// <summary>Adds an entity.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> AddEntityAsync(IAdapterEntity entity);

        /// <summary>Adds entities.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> AddEntitiesAsync(IEnumerable<IAdapterEntity> entities);

        /// <summary>Updates an entity.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> UpdateEntityAsync(IAdapterEntity entity);

        /// <summary>Updates entities.</summary>
        Task<ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>> UpdateEntitiesAsync(IEnumerable<IAdapterEntity> entities);

        /// <summary>Deletes an entity.</summary>
        Task<ISaveKeyedResultsReport<Guid>> DeleteEntityAsync(Guid entityId);

        /// <summary>Deletes entities.</summary>
        Task<ISaveKeyedResultsReport<Guid>> DeleteEntitiesAsync(IEnumerable<Guid> entityIds);

        /// <summary>Sets an entity's password.</summary>
        Task SetPasswordAsync(Guid entityId, string password);

        /// <summary>Changes an entity's password, checking the current one.</summary>
        Task ChangePasswordAsync(Guid entityId, string currentPassword, string newPassword);
    }

    /// <summary>The data of one adapter.</summary>
    public interface IAdapterContext
    {
        /// <summary>Its entities.</summary>
        IQueryable<IAdapterEntity> GetEntities();

        /// <summary>The containers and entities directly at a DN.</summary>
        IBaseLevelResult GetEntitiesBaseLevel(string distinguishedName);

        /// <summary>Adds a container.</summary>
        void AddNewContainer(Container container);
    }

    /// <summary>A container.</summary>
    public interface IContainerMetadata
    {
        /// <summary>The container id as text.</summary>
        string ContainerId { get; }

        /// <summary>Its DN.</summary>
        DistinguishedName DN { get; }
    }

    /// <summary>A container to add.</summary>
    public class Container
    {
        /// <summary>The id.</summary>
        public Guid ContainerId { get; set; }
        /// <summary>When it was created.</summary>
        public DateTime CreatedTime { get; set; }
        /// <summary>Its DN.</summary>
        public DistinguishedName DN { get; set; }
        /// <summary>When it was changed.</summary>
        public DateTime ModifiedTime { get; set; }
        /// <summary>The adapter it belongs to.</summary>
        public Guid PartitionId { get; set; }
        /// <summary>Whether the adapter needs it.</summary>
        public bool Required { get; set; }
    }

    /// <summary>An entity with a known id.</summary>
    public interface IKnownEntityBase<TKey, TEntity>
    {
        /// <summary>The id.</summary>
        Guid EntityId { get; }
    }

    /// <summary>An entity of an adapter.</summary>
    public interface IAdapterEntity : IKnownEntityBase<AdapterEntityValueCollectionKey, IAdapterEntity>
    {
        /// <summary>The id.</summary>
        new Guid EntityId { get; set; }
        /// <summary>The adapter (partition) id.</summary>
        Guid PartitionId { get; set; }
        /// <summary>The DN.</summary>
        DistinguishedName DN { get; set; }
        /// <summary>The DN (same as <see cref="DN"/>).</summary>
        DistinguishedName DistinguishedName { get; }
        /// <summary>The parent DN as text.</summary>
        string BaseDN { get; }
        /// <summary>The RDN as text.</summary>
        string RDN { get; }
        /// <summary>The id of the container holding it, as text.</summary>
        string ContainerId { get; set; }
        /// <summary>When it was created.</summary>
        DateTime CreatedTime { get; set; }
        /// <summary>When it was changed.</summary>
        DateTime ModifiedTime { get; set; }
        /// <summary>Whether it has a value for the field.</summary>
        bool Contains(string fieldName);
        /// <summary>The value of the field.</summary>
        IValue GetValueEntry(string fieldName);
        /// <summary>The values of a multi-valued field.</summary>
        IEnumerable<IValue> GetMultiValues(string fieldName);
        /// <summary>Sets the value of the field.</summary>
        void SetValue(AdapterEntityValueCollectionKey key, IValue value);
        /// <summary>Removes the field's value.</summary>
        void RemoveValue(string fieldName);
        /// <summary>The field names with values.</summary>
        IEnumerable<string> FieldNames { get; }
        /// <summary>A copy.</summary>
        IAdapterEntity Clone();
    }

    /// <summary>The key of an entity value: the field name.</summary>
    public class AdapterEntityValueCollectionKey : IEquatable<AdapterEntityValueCollectionKey>
    {
        /// <summary>Creates the key.</summary>
        public AdapterEntityValueCollectionKey(string valueName)
        {
            if (valueName == null) throw new ArgumentNullException("valueName");
            ValueName = valueName;
        }

        /// <summary>The field name.</summary>
        public string ValueName { get; private set; }

        /// <summary>Field name to key.</summary>
        public static implicit operator AdapterEntityValueCollectionKey(string valueName)
        {
            return new AdapterEntityValueCollectionKey(valueName);
        }

        /// <inheritdoc />
        public bool Equals(AdapterEntityValueCollectionKey other)
        {
            return other != null && string.Equals(ValueName, other.ValueName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as AdapterEntityValueCollectionKey);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(ValueName);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return ValueName;
        }
    }

    /// <summary>The schema of an adapter's entities, keyed by field.</summary>
    public interface IEntitySchema : IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>>
    {
        /// <summary>The object class.</summary>
        string ObjectClass { get; }

        /// <summary>The definition of a field, by name ignoring case.</summary>
        bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinition fieldDefinition);

        /// <summary>Whether the schema has the field.</summary>
        bool ContainsKey(GroupedNameValueCollectionKey key);

        /// <summary>The definition of a field; throws when the schema lacks it.</summary>
        IEntitySchemaFieldDefinition this[GroupedNameValueCollectionKey key] { get; }

        /// <summary>The names of the fields.</summary>
        IEnumerable<GroupedNameValueCollectionKey> Keys { get; }

        /// <summary>The fields whose values together identify an entity.</summary>
        IMultiKey<GroupedNameValueCollectionKey> SchemaKey { get; }
    }

    /// <summary>The fields that together make up a key.</summary>
    public interface IMultiKey<TKey>
    {
        /// <summary>The fields, in order.</summary>
        IEnumerable<TKey> Keys { get; }
    }

    /// <summary>The fields that together make up a key.</summary>
    public class MultiKey<TKey> : IMultiKey<TKey>
    {
        private readonly TKey[] _Keys;

        /// <summary>Creates the key from its fields.</summary>
        public MultiKey(IEnumerable<TKey> keys)
        {
            if (keys == null) throw new ArgumentNullException("keys");
            _Keys = keys.ToArray();
        }

        /// <inheritdoc />
        public IEnumerable<TKey> Keys
        {
            get { return _Keys; }
        }
    }

    /// <summary>The definition of a schema field.</summary>
    public interface IEntitySchemaFieldDefinition
    {
        /// <summary>The field name.</summary>
        GroupedNameValueCollectionKey FieldName { get; }
        /// <summary>The value type.</summary>
        ZenmeDor.ValueType ValueType { get; }
        /// <summary>Whether the field holds several values.</summary>
        bool MultiValued { get; }
        /// <summary>Whether the field may not be written.</summary>
        bool ReadOnly { get; }
        /// <summary>A value from its LDAP octets.</summary>
        IValue CreateValue(byte[] value);
        /// <summary>A multi-value from LDAP octets.</summary>
        IValue CreateValue(IEnumerable<byte[]> values);
        /// <summary>A value from text.</summary>
        IValue CreateValue(string value);
        /// <summary>A multi-value from values.</summary>
        IValue CreateValue(IEnumerable<IValue> values);
        /// <summary>The field's name (the value name of <see cref="FieldName"/>).</summary>
        string Name { get; }
        /// <summary>The information the named connector keeps for the field (such as a query); empty when it keeps none.</summary>
        string GetAdapterInformation(string connectorName);
        /// <summary>Checks and converts raw values into values of the field's type.</summary>
        IEntitySchemaValidator Validator { get; }
    }

    /// <summary>Converts raw values (text, numbers, octets) into values of a field's type.</summary>
    public interface IEntitySchemaValidator
    {
        /// <summary>The value type the field holds.</summary>
        ZenmeDor.ValueType ValueType { get; }
        /// <summary>Whether the field holds several values.</summary>
        bool MultiValued { get; }
        /// <summary>A value of the field's type from a raw value.</summary>
        IValue CreateValue(object value);
        /// <summary>A multi-value of the field's type from raw values.</summary>
        IValue CreateValue(IEnumerable<object> values);
    }

    /// <summary>The outcome of saving entities.</summary>
    public interface ISaveEntityResultsReport<TEntity, TKey>
    {
        /// <summary>The saved entities.</summary>
        IEnumerable<TEntity> Successful { get; }
        /// <summary>The entities that failed, with why.</summary>
        IEnumerable<KeyValuePair<TEntity, Exception>> Failures { get; }
    }

    /// <summary>The outcome of deleting entities by id.</summary>
    public interface ISaveKeyedResultsReport<TKey>
    {
        /// <summary>The deleted ids.</summary>
        IEnumerable<TKey> Successful { get; }
        /// <summary>The ids that failed, with why.</summary>
        IEnumerable<KeyValuePair<TKey, Exception>> Failures { get; }
    }

    /// <summary>The kind of a change log item.</summary>
    public enum ChangeLogChangeType
    {
        /// <summary>An entity was added.</summary>
        Add,
        /// <summary>An entity was deleted.</summary>
        Delete,
        /// <summary>An entity was changed.</summary>
        Modify,
        /// <summary>An entity was renamed or moved.</summary>
        ModifyDN
    }

    /// <summary>One change of the change log.</summary>
    public interface IChangeLogItem
    {
        /// <summary>The change number.</summary>
        long ChangeLogKey { get; }
        /// <summary>The adapter of the entity.</summary>
        Guid AdapterId { get; }
        /// <summary>The kind of change.</summary>
        ChangeLogChangeType ChangeType { get; }
        /// <summary>When it happened.</summary>
        DateTime ChangeTimestamp { get; }
        /// <summary>The changes, as "field:+ value", "field:= new:= old", "field:- value" or "field:-" joined by ";".</summary>
        string Changes { get; }
        /// <summary>The DN of the entity before the change.</summary>
        DistinguishedName TargetDistinguishedName { get; }
        /// <summary>The DN after a modify DN.</summary>
        DistinguishedName NewDistinguishedName { get; }
    }

    /// <summary>A view of the change log.</summary>
    public interface IChangeLogContext : IDisposable
    {
        /// <summary>The changes.</summary>
        IQueryable<IChangeLogItem> ChangeLogs { get; }

        /// <summary>The number of the last change.</summary>
        long LastChangeNumber();
    }

    /// <summary>What a change log context is made from.</summary>
    public class ChangeLogContextFactoryInformation
    {
        /// <summary>The one instance.</summary>
        public static readonly ChangeLogContextFactoryInformation Instance = new ChangeLogContextFactoryInformation();
    }

    /// <summary>The change log.</summary>
    public interface IChangeLogEngine
    {
        /// <summary>A view of the change log.</summary>
        IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation);
    }
}

namespace Elmerio.IdentityBroker.Entity.Interfaces
{
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>The containers and entities at one DN.</summary>
    public interface IBaseLevelResult
    {
        /// <summary>Containers at the DN.</summary>
        IEnumerable<IContainerMetadata> Containers { get; }

        /// <summary>Entities at the DN.</summary>
        IEnumerable<IAdapterEntity> Entities { get; }
    }

}
