/*
 * Stores items that carry their own key, backed by a dictionary from key to item. Lookup, removal
 * and membership go by key, while enumeration yields the items themselves. The dictionary is
 * passed in, built from a sequence, or created as a new Dictionary. Its behaviour on duplicates,
 * ordering and read-only state passes straight through.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor
{
    public class KeyedCollection<TKey, TItem> : IKeyedCollection<TKey, TItem> where TItem : IKeyedItem<TKey>
    {
        private readonly IDictionary<TKey, TItem> _InnerCollection;

        #region Constructors

        public KeyedCollection() : this(new Dictionary<TKey, TItem>())
        {
        }

        /// <summary>
        /// Builds the dictionary through EnumerableExtensions.ToDictionary, using each item's Key
        /// as its key.
        /// </summary>
        public KeyedCollection(IEnumerable<TItem> innerCollection) : this(EnumerableExtensions.ToDictionary(innerCollection, item => item.Key, true))
        {
        }

        /// <summary>
        /// The given dictionary is stored as is rather than copied, so changes made to it elsewhere
        /// show through this collection and the other way round.
        /// </summary>
        public KeyedCollection(IDictionary<TKey, TItem> innerCollection)
        {
            _InnerCollection = innerCollection;
        }

        #endregion

        #region Implementation of IEnumerable

        /// <summary>
        /// Enumerates the dictionary's values, so items come out in whatever order the backing
        /// dictionary yields them.
        /// </summary>
        public IEnumerator<TItem> GetEnumerator()
        {
            return _InnerCollection.Values.GetEnumerator();
        }

        #endregion

        #region Implementation of IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Implementation of ICollection<TItem>

        public void Add(TItem item)
        {
            // The key is read from the item at insertion. With a Dictionary backing, adding an
            // item whose key is already present throws ArgumentException.
            _InnerCollection.Add(item.Key, item);
        }

        public void Clear()
        {
            _InnerCollection.Clear();
        }

        private static KeyValuePair<TKey, TItem> ToKeyValuePair(TItem item)
        {
            return new KeyValuePair<TKey, TItem>(item.Key, item);
        }

        private static IEnumerable<KeyValuePair<TKey, TItem>> ToKeyValuePair(IEnumerable<TItem> items)
        {
            return items.Select(ToKeyValuePair);
        }

        public bool Contains(TItem item)
        {
            // Tests the key and item as a pair, so the item must be stored under its own key. With
            // a Dictionary backing, the stored item is also compared using the default equality
            // comparer.
            return _InnerCollection.Contains(ToKeyValuePair(item));
        }

        public void CopyTo(TItem[] array, int arrayIndex)
        {
            _InnerCollection.Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(TItem item)
        {
            // Removes by key only, so passing a different item with the same key removes whichever
            // item is stored under that key.
            return _InnerCollection.Remove(item.Key);
        }

        public int Count
        {
            get { return _InnerCollection.Count; }
        }

        public bool IsReadOnly
        {
            get { return _InnerCollection.IsReadOnly; }
        }

        #endregion

        #region Implementation of IKeyedCollection<TKey,TItem>

        public TItem this[TKey key]
        {
            // A missing key throws, as the dictionary indexer does. Use TryGetValue to avoid the
            // exception.
            get { return _InnerCollection[key]; }
        }

        public bool TryGetValue(TKey key, out TItem value)
        {
            return _InnerCollection.TryGetValue(key, out value);
        }

        public bool Remove(TKey key)
        {
            return _InnerCollection.Remove(key);
        }

        public bool ContainsKey(TKey key)
        {
            return _InnerCollection.ContainsKey(key);
        }

        /// <summary>
        /// Does nothing; the dictionary is updated directly by each Add and Remove.
        /// </summary>
        public void Index()
        {
        }

        #endregion
    }
}
