namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using ZenmeDor;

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
}
