/*
 * Keeps an entity's field values in memory, keyed by grouped field key, along with a separate bag
 * of extra per-entity objects. Typed reads (GetValue, Search) look up by exact key. FieldValue
 * instead matches by value name without regard to case and unwraps the stored IValue to its plain
 * .NET value through reflection. Both dictionaries are concurrent, so readers and writers may call
 * in from several threads without outside locking.
 */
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
    /// An entity held in memory.
    /// </summary>
    public class Entity : IEntity
    {
        /// <summary>
        /// Field values by key; a key is present only while it holds a non-null value, because
        /// SetValue removes the key on null.
        /// </summary>
        private readonly ConcurrentDictionary<GroupedNameValueCollectionKey, IValue> _Values = new ConcurrentDictionary<GroupedNameValueCollectionKey, IValue>();
        /// <summary>
        /// Extra objects kept beside the fields; they are not part of enumeration or Contains.
        /// </summary>
        private readonly ConcurrentDictionary<GroupedNameValueCollectionKey, object> _DynamicProperties = new ConcurrentDictionary<GroupedNameValueCollectionKey, object>();

        /// <inheritdoc />
        public bool Contains(GroupedNameValueCollectionKey fieldName)
        {
            return _Values.ContainsKey(fieldName);
        }

        /// <inheritdoc />
        public TValue GetValue<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue
        {
            // A missing field throws, unlike Search, which returns the default instead.
            if (!_Values.TryGetValue(fieldName, out IValue value))
            {
                throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "The entity has no value for {0}.", fieldName));
            }

            // The cast throws InvalidCastException when the stored value is not a TValue.
            return (TValue)value;
        }

        /// <inheritdoc />
        public object FieldValue(string valueName)
        {
            // Matching is by ValueName only, ignoring case and key grouping. If several keys share
            // a value name, the one returned depends on the dictionary's enumeration order. No
            // match gives null.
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

            // This branch serves a T such as IEnumerable<string> or ReadOnlyCollection<string>.
            // Each element is unwrapped if it is an IValue and then turned into invariant-culture
            // text. A null, a single string or any non-enumerable value gives an empty collection.
            if (typeof(T).IsAssignableFrom(typeof(ReadOnlyCollection<string>)))
            {
                var texts = value is IEnumerable values && !(value is string) ? values.Cast<object>().Select(v => Convert.ToString(PlainValue(v as IValue) ?? v, CultureInfo.InvariantCulture)).ToList() : new List<string>();
                return (T)(object)new ReadOnlyCollection<string>(texts);
            }

            // Any other T goes through Convert.ChangeType with the invariant culture, which throws
            // when the value cannot be converted. A missing value gives default(T), for example 0
            // for int.
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public TValue Search<TValue>(GroupedNameValueCollectionKey key) where TValue : IValue
        {
            // Returns default(TValue) when the key is absent, but a present value of another type
            // still fails the cast.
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
                // A null value removes the field, so afterwards Contains returns false and
                // GetValue throws for it.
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

            // Any IValue type with a public Value property yields that property's content; a type
            // without one is returned unchanged.
            var property = value.GetType().GetProperty("Value");
            return property == null ? value : property.GetValue(value, null);
        }
    }
}
