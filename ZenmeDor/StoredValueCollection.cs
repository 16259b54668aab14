/*
 * Keeps a dictionary of values of any type, indexed by grouped keys, under a non-empty Guid
 * identity, and raises ItemChanged after every set, remove or clear. GetValue casts the stored
 * object to the requested type and turns a failed cast into an exception naming the key, value and
 * both types; GetValueOrDefault checks Contains first. Clone builds a new dictionary with the same
 * entries. Equality needs the same Guid and matching contents, while the hash uses contents alone.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Threading;

using ZenmeDor.Collections;

namespace ZenmeDor
{
    [DataContract]
    public sealed class StoredValueCollection : IStoredValueCollection, IEquatable<StoredValueCollection>
    {
        public StoredValueCollection()
            : this(Guid.NewGuid())
        {
        }

        public StoredValueCollection(Guid storedValueCollectionId)
        {
            // Guid.Empty is rejected so every instance carries a real identity; the parameterless
            // constructor supplies a new one.
            if (storedValueCollectionId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("storedValueCollectionId");
            }

            this.StoredValueCollectionId = storedValueCollectionId;
            this.ValueStore = new Dictionary<GroupedNameValueCollectionKey, object>();
        }

        StoredValueCollection(StoredValueCollection clone)
        {
            if (clone == null)
            {
                throw new ArgumentNullException("clone");
            }

            this.StoredValueCollectionId = clone.StoredValueCollectionId;
            // A separate dictionary lets the clone change without touching this store, though both
            // hold the same value objects. The clone starts with no ItemChanged subscribers.
            this.ValueStore = new Dictionary<GroupedNameValueCollectionKey, object>(clone.ValueStore);
        }

        #region Helpers

        /// <summary>
        /// Placeholders are the key, the stored value, its runtime type name and the requested type
        /// name.
        /// </summary>
        const string GetValueInvalidFormatTemplate = "The field {0} was value {1} of type {2}.  Type {3} was expected.";


        #endregion

        #region Properties

        /// <summary>
        /// Private, yet marked DataMember, so the contents are serialized along with the id.
        /// </summary>
        [DataMember]
        IDictionary<GroupedNameValueCollectionKey, object> ValueStore { get; set; }

        public bool Equals(StoredValueCollection other)
        {
            IEqualityComparer<IDictionary<GroupedNameValueCollectionKey, object>> dictionaryComparer = new DictionaryDifferenceEqualityComparer<GroupedNameValueCollectionKey, object>();

            // Null fails first; then the Guid and the contents must both match.
            return other != null && this.StoredValueCollectionId == other.StoredValueCollectionId && dictionaryComparer.Equals(this.ValueStore, other.ValueStore);
        }

        #endregion

        #region IStoredValues Implementation

        [DataMember]
        public Guid StoredValueCollectionId { get; private set; }

        private Action<IStoredValueCollection> itemChanged;

        public event Action<IStoredValueCollection> ItemChanged
        {
            add
            {
                // Lock-free subscribe: take a snapshot, build the combined delegate, and store it
                // only if the field still holds the snapshot. If another thread changed the field
                // in between, the loop retries with the new value.
                while (true)
                {
                    var temp1 = itemChanged;
                    var temp2 = Delegate.Combine(temp1, value);
                    var temp3 = Interlocked.CompareExchange(ref itemChanged, (Action<IStoredValueCollection>)temp2, temp1);
                    if (temp3 == temp1)
                    {
                        return;
                    }
                }
            }

            remove
            {
                while (true)
                {
                    var temp1 = itemChanged;
                    var temp2 = Delegate.Remove(temp1, value);
                    var temp3 = Interlocked.CompareExchange(ref itemChanged, (Action<IStoredValueCollection>)temp2, temp1);
                    if (temp3 == temp1)
                    {
                        return;
                    }
                }
            }
        }

        public IStoredValueCollection Clone()
        {
            return new StoredValueCollection(this);
        }

        public T GetValue<T>(GroupedNameValueCollectionKey key)
        {
            object result;
            var found = this.ValueStore.TryGetValue(key, out result);
            if (!found)
            {
                // A missing key is an error here, unlike in GetValueOrDefault.
                throw new GroupedNameValueCollectionMissingFieldException("Value not found");
            }
            try
            {
                // Reading from object unboxes, so the exact type is needed: a stored int read as
                // long throws InvalidCastException.
                return (T)result;
            }
            catch (InvalidCastException exception)
            {
                var fieldName = key.ToString();
                var fieldValue = result.ToString();
                var sourceTypeName = result.GetType().Name;
                var destinationTypeName = typeof(T).Name;
                var errorMessage = string.Format(GetValueInvalidFormatTemplate, fieldName, fieldValue, sourceTypeName, destinationTypeName);
                throw new GroupedNameValueCollectionInvalidTypeException(errorMessage, exception);
            }
        }

        public T GetValueOrDefault<T>(GroupedNameValueCollectionKey key)
        {

            T result = default(T);

            // An absent key yields default(T), such as null or 0, but a present value of the wrong
            // type still throws through GetValue.
            if (this.Contains(key))
            {
                result = this.GetValue<T>(key);
            }

            return result;
        }

        public void RemoveValue(GroupedNameValueCollectionKey key)
        {
            // Removing an absent key changes nothing, yet subscribers are still notified.
            this.ValueStore.Remove(key);
            this.InvokeItemChanged();
        }

        public void SetValue<T>(GroupedNameValueCollectionKey key, T value)
        {
            // The indexer adds a new key or overwrites an existing one.
            this.ValueStore[key] = value;
            this.InvokeItemChanged();
        }

        public bool Contains(GroupedNameValueCollectionKey key)
        {
            return this.ValueStore.ContainsKey(key);
        }

        public void ClearAllValues()
        {
            this.ValueStore.Clear();
            // Raised even when the store was already empty.
            this.InvokeItemChanged();
        }

        public int Count
        {
            get
            {
                return ValueStore.Count;
            }
        }

        #endregion

        #region Helper Methods

        void InvokeItemChanged()
        {
            // Copying to a local stops a concurrent unsubscribe from nulling the field between the
            // check and the call. Handlers run synchronously on the caller's thread.
            var temp = itemChanged;
            if (temp != null)
            {
                temp(this);
            }
        }

        public override bool Equals(object obj)
        {
            // A non-matching type becomes null through as, and the typed Equals rejects it.
            return this.Equals(obj as StoredValueCollection);
        }

        public override int GetHashCode()
        {
            // The id is left out, so collections that are equal still share a hash.
            return this.ValueStore.CalculateHash();
        }

        #endregion
    }
}
