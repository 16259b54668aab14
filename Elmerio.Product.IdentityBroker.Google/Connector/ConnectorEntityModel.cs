namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using ZenmeDor;

    /// <summary>
    /// An entity whose values can be looked up by key.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys of the values.</typeparam>
    /// <typeparam name="TEntity">The type of the entity.</typeparam>
    public interface IEntityBase<TKey, TEntity>
    {
        /// <summary>The value under the key, or the default when the entity has none.</summary>
        TValue Search<TValue>(TKey key) where TValue : IValue;
    }

    /// <summary>
    /// An entity: its values by field.
    /// </summary>
    public interface IEntity : IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>>, IEntityBase<GroupedNameValueCollectionKey, IEntity>
    {
        /// <summary>Whether the entity has a value for the field.</summary>
        bool Contains(GroupedNameValueCollectionKey fieldName);

        /// <summary>The value of the field; throws when the entity has none.</summary>
        TValue GetValue<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue;

        /// <summary>The plain value of the field with the given value name, or null.</summary>
        object FieldValue(string valueName);

        /// <summary>The plain value of the field with the given value name, as the given type.</summary>
        T FieldValue<T>(string valueName);

        /// <summary>Information kept with the entity under the key, or null.</summary>
        object GetDynamicProperty(GroupedNameValueCollectionKey key);
    }

    /// <summary>
    /// An entity as a connector reads and writes it: its values, and its key.
    /// </summary>
    public interface IConnectorEntity : IEntity, IEntityBase<GroupedNameValueCollectionKey, IConnectorEntity>
    {
        /// <summary>The key of the entity.</summary>
        MultiKeyValue<GroupedNameValueCollectionKey> Key { get; }

        /// <summary>The length of the entity's image resource, when it has one.</summary>
        int? ImageResourceLength { get; }

        /// <summary>The value of the field, or null; setting it adds or replaces the value.</summary>
        IValue this[GroupedNameValueCollectionKey fieldName] { get; set; }

        /// <summary>Whether the entity has a value for the field.</summary>
        bool ContainsKey(GroupedNameValueCollectionKey fieldName);

        /// <summary>Adds or replaces the value of the field.</summary>
        void SetValue(GroupedNameValueCollectionKey fieldName, IValue value);

        /// <summary>Removes the value of the field; false when it had none.</summary>
        bool Remove(GroupedNameValueCollectionKey fieldName);

        /// <summary>The value of the field, or null when the entity has none.</summary>
        TValue GetValueOrDefault<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue;

        /// <summary>The value of the field, or null when the entity has none.</summary>
        IValue GetValueEntry(GroupedNameValueCollectionKey fieldName);

        /// <summary>The values of a multi-valued field; throws when the entity has none.</summary>
        IEnumerable<IValue> GetMultiValues(GroupedNameValueCollectionKey fieldName);

        /// <summary>The values of a multi-valued field, or null when the entity has none.</summary>
        IEnumerable<IValue> GetMultiValuesOrDefault(GroupedNameValueCollectionKey fieldName);

        /// <summary>The key made of the values of the given key fields.</summary>
        MultiKeyValue<GroupedNameValueCollectionKey> GetMultiKeyValue(IMultiKey<GroupedNameValueCollectionKey> key);

        /// <summary>The value a key field had before this run changed it, or the default.</summary>
        TValue KeyOriginalValue<TKey, TValue>(AdapterEntityValueCollectionKey keyField);

        /// <summary>Keeps information with the entity under the key.</summary>
        void SetInformation(GroupedNameValueCollectionKey key, object value);

        /// <summary>Adds the values of another entity, replacing those of the same fields.</summary>
        void Add(IEntity other);
    }

    /// <summary>
    /// An entity held in memory.
    /// </summary>
    public class Entity : IEntity
    {
        private readonly ConcurrentDictionary<GroupedNameValueCollectionKey, IValue> _Values = new ConcurrentDictionary<GroupedNameValueCollectionKey, IValue>();
        private readonly ConcurrentDictionary<GroupedNameValueCollectionKey, object> _DynamicProperties = new ConcurrentDictionary<GroupedNameValueCollectionKey, object>();

        /// <inheritdoc />
        public bool Contains(GroupedNameValueCollectionKey fieldName)
        {
            return _Values.ContainsKey(fieldName);
        }

        /// <inheritdoc />
        public TValue GetValue<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue
        {
            if (!_Values.TryGetValue(fieldName, out IValue value))
            {
                throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "The entity has no value for {0}.", fieldName));
            }

            return (TValue)value;
        }

        /// <inheritdoc />
        public object FieldValue(string valueName)
        {
            IValue value = _Values.Where(pair => string.Equals(pair.Key.ValueName, valueName, StringComparison.OrdinalIgnoreCase)).Select(pair => pair.Value).FirstOrDefault();
            return PlainValue(value);
        }

        /// <inheritdoc />
        public T FieldValue<T>(string valueName)
        {
            object value = FieldValue(valueName);
            if (value is T typed)
            {
                return typed;
            }

            if (typeof(T).IsAssignableFrom(typeof(ReadOnlyCollection<string>)))
            {
                var texts = value is IEnumerable values && !(value is string) ? values.Cast<object>().Select(v => Convert.ToString(PlainValue(v as IValue) ?? v, CultureInfo.InvariantCulture)).ToList() : new List<string>();
                return (T)(object)new ReadOnlyCollection<string>(texts);
            }

            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public TValue Search<TValue>(GroupedNameValueCollectionKey key) where TValue : IValue
        {
            return _Values.TryGetValue(key, out IValue value) ? (TValue)value : default(TValue);
        }

        /// <inheritdoc />
        public object GetDynamicProperty(GroupedNameValueCollectionKey key)
        {
            return _DynamicProperties.TryGetValue(key, out object value) ? value : null;
        }

        /// <summary>Keeps information with the entity under the key.</summary>
        public void SetDynamicProperty(GroupedNameValueCollectionKey key, object value)
        {
            _DynamicProperties[key] = value;
        }

        /// <summary>Adds or replaces the value of the field.</summary>
        public void SetValue(GroupedNameValueCollectionKey fieldName, IValue value)
        {
            if (fieldName == null)
            {
                throw new ArgumentNullException("fieldName");
            }

            if (value == null)
            {
                _Values.TryRemove(fieldName, out _);
            }
            else
            {
                _Values[fieldName] = value;
            }
        }

        /// <summary>Removes the value of the field; false when it had none.</summary>
        public bool Remove(GroupedNameValueCollectionKey fieldName)
        {
            return _Values.TryRemove(fieldName, out _);
        }

        /// <inheritdoc />
        public IEnumerator<KeyValuePair<GroupedNameValueCollectionKey, IValue>> GetEnumerator()
        {
            return _Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>The .NET value inside a value, or the values inside a multi-value.</summary>
        private static object PlainValue(IValue value)
        {
            if (value == null)
            {
                return null;
            }

            var property = value.GetType().GetProperty("Value");
            return property == null ? value : property.GetValue(value, null);
        }
    }

    /// <summary>
    /// An entity a connector reads or writes, held in memory. Its key is made of the values of
    /// the key fields it is given.
    /// </summary>
    public class ConnectorEntity : Entity, IConnectorEntity
    {
        private readonly GroupedNameValueCollectionKey[] _KeyFields;
        private readonly Dictionary<AdapterEntityValueCollectionKey, object> _OriginalKeyValues = new Dictionary<AdapterEntityValueCollectionKey, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorEntity"/> class with no key fields;
        /// its key is then the value of its first field.
        /// </summary>
        public ConnectorEntity()
            : this(new GroupedNameValueCollectionKey[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorEntity"/> class whose key is made
        /// of the given fields.
        /// </summary>
        public ConnectorEntity(IEnumerable<GroupedNameValueCollectionKey> keyFields)
        {
            if (keyFields == null)
            {
                throw new ArgumentNullException("keyFields");
            }

            _KeyFields = keyFields.ToArray();
        }

        /// <inheritdoc />
        public MultiKeyValue<GroupedNameValueCollectionKey> Key
        {
            get { return _KeyFields.Length > 0 ? GetMultiKeyValue(new MultiKey<GroupedNameValueCollectionKey>(_KeyFields)) : new MultiKeyValue<GroupedNameValueCollectionKey>(this.Take(1).Select(pair => pair.Value)); }
        }

        /// <inheritdoc />
        public int? ImageResourceLength { get; set; }

        /// <inheritdoc />
        public IValue this[GroupedNameValueCollectionKey fieldName]
        {
            get { return GetValueOrDefault<IValue>(fieldName); }
            set { SetValue(fieldName, value); }
        }

        /// <inheritdoc />
        public bool ContainsKey(GroupedNameValueCollectionKey fieldName)
        {
            return Contains(fieldName);
        }

        /// <inheritdoc />
        public TValue GetValueOrDefault<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue
        {
            return Contains(fieldName) ? GetValue<TValue>(fieldName) : default(TValue);
        }

        /// <inheritdoc />
        public IValue GetValueEntry(GroupedNameValueCollectionKey fieldName)
        {
            return GetValueOrDefault<IValue>(fieldName);
        }

        /// <inheritdoc />
        public IEnumerable<IValue> GetMultiValues(GroupedNameValueCollectionKey fieldName)
        {
            // A single value reads as a list of that one value.
            IValue value = GetValue<IValue>(fieldName);
            return value is IEnumerable values && !(value is IEnumerable<char>) ? values.Cast<IValue>() : new[] { value };
        }

        /// <inheritdoc />
        public IEnumerable<IValue> GetMultiValuesOrDefault(GroupedNameValueCollectionKey fieldName)
        {
            return Contains(fieldName) ? GetMultiValues(fieldName) : null;
        }

        /// <inheritdoc />
        public MultiKeyValue<GroupedNameValueCollectionKey> GetMultiKeyValue(IMultiKey<GroupedNameValueCollectionKey> key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            return new MultiKeyValue<GroupedNameValueCollectionKey>(key.Keys.Select(field => GetValue<IValue>(field)));
        }

        /// <summary>Keeps the value a key field had before this run changed it.</summary>
        public void SetKeyOriginalValue(AdapterEntityValueCollectionKey keyField, object value)
        {
            _OriginalKeyValues[keyField] = value;
        }

        /// <inheritdoc />
        public TValue KeyOriginalValue<TKey, TValue>(AdapterEntityValueCollectionKey keyField)
        {
            return keyField != null && _OriginalKeyValues.TryGetValue(keyField, out object value) ? (TValue)value : default(TValue);
        }

        /// <inheritdoc />
        public void SetInformation(GroupedNameValueCollectionKey key, object value)
        {
            SetDynamicProperty(key, value);
        }

        /// <inheritdoc />
        public void Add(IEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            foreach (var pair in other)
            {
                SetValue(pair.Key, pair.Value);
            }
        }
    }

    /// <summary>
    /// The outcome of saving entities: the entities that failed, each with its error.
    /// </summary>
    public interface ISaveEntityResults<TEntity, TKey>
    {
        /// <summary>Records that saving the entity failed.</summary>
        void SetFailed(TEntity entity, Exception exception);

        /// <summary>Records that saving each of the entities failed with the one error.</summary>
        void SetFailed(IEnumerable<TEntity> entities, Exception exception);
    }

    /// <summary>
    /// The outcome of a save by key: the keys that failed, each with its error.
    /// </summary>
    public interface ISaveKeyedResults<TKey>
    {
        /// <summary>Records that the save of the key failed.</summary>
        void SetFailed(TKey key, Exception exception);

        /// <summary>Records that the save of each of the keys failed with the one error.</summary>
        void SetFailed(IEnumerable<TKey> keys, Exception exception);
    }

    /// <summary>
    /// The outcome of saving entities, collected in memory.
    /// </summary>
    public class SaveEntityResults<TEntity, TKey> : ISaveEntityResults<TEntity, TKey>
    {
        private readonly ConcurrentDictionary<TEntity, Exception> _Failures = new ConcurrentDictionary<TEntity, Exception>();

        /// <summary>The entities that failed, each with its error.</summary>
        public IDictionary<TEntity, Exception> Failures
        {
            get { return _Failures; }
        }

        /// <inheritdoc />
        public void SetFailed(TEntity entity, Exception exception)
        {
            _Failures[entity] = exception;
        }

        /// <inheritdoc />
        public void SetFailed(IEnumerable<TEntity> entities, Exception exception)
        {
            foreach (var entity in entities) SetFailed(entity, exception);
        }
    }

    /// <summary>
    /// The outcome of a save by key, collected in memory.
    /// </summary>
    public class SaveKeyedResults<TKey> : ISaveKeyedResults<TKey>
    {
        private readonly ConcurrentDictionary<TKey, Exception> _Failures = new ConcurrentDictionary<TKey, Exception>();

        /// <summary>The keys that failed, each with its error.</summary>
        public IDictionary<TKey, Exception> Failures
        {
            get { return _Failures; }
        }

        /// <inheritdoc />
        public void SetFailed(TKey key, Exception exception)
        {
            _Failures[key] = exception;
        }

        /// <inheritdoc />
        public void SetFailed(IEnumerable<TKey> keys, Exception exception)
        {
            foreach (var key in keys) SetFailed(key, exception);
        }
    }

    /// <summary>
    /// The value a password field holds when a new password is to be made for the account.
    /// </summary>
    public class RequestPasswordCredential : ZenmeDor.Value.StringValue
    {
        /// <summary>
        /// The text of a password field that asks for a new password to be made.
        /// </summary>
        public const string PasswordRequestedText = "{PasswordRequested}";

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestPasswordCredential"/> class.
        /// </summary>
        public RequestPasswordCredential(string value)
            : base(value)
        {
        }
    }
}
