/*
 * Wraps an IDictionary so that each dictionary call runs under the reader/writer lock inherited
 * from ThreadsafeEnumerable. Lookups take the shared reader lock, while Add, Remove and the
 * indexer setter take the exclusive writer lock. Every lock is taken before its try block, so an
 * acquire that times out throws without reaching the release in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor
{

    /// <summary>
    /// A base threadsafe Dictionary subclass with threadsafe wrapper functions
    /// around the members of IDictionary, IList<T>, and ICollection<T>.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public abstract class ThreadsafeDictionaryBase<TKey, TValue, TDictionary> : ThreadsafeCollectionBase<TDictionary, 
        KeyValuePair<TKey,TValue>>, IThreadsafeDictionary<TKey, TValue> where TDictionary : IDictionary<TKey, TValue>
    {
        #region Constructors

        protected ThreadsafeDictionaryBase(TDictionary innerDictionary) : base(innerDictionary)
        {
        }

        #endregion Constructors

        #region IDictionary<Key, Value> Members

        public void Add(TKey key, TValue value)
        {
            GetWriterLock();

            try
            {
                // The inner dictionary's own rules apply, such as rejecting a duplicate key, and
                // the writer lock is released even when it throws.
                Collection.Add(key, value);
            }
            finally { ReleaseWriterLock(); }
        }

        public bool ContainsKey(TKey key)
        {
            GetReaderLock();

            try
            {
                return Collection.ContainsKey(key);
            }
            finally { ReleaseReaderLock(); }
        }

        public ICollection<TKey> Keys
        {
            get
            {
                GetReaderLock();

                try
                {
                    // The inner dictionary's own key collection is returned, not a copy;
                    // GetKeysArray gives a copy taken under the lock.
                    return Collection.Keys;
                }
                finally { ReleaseReaderLock(); }
            }
        }

        public bool Remove(TKey key)
        {
            GetWriterLock();

            try
            {
                return Collection.Remove(key);
            }
            finally
            {
                ReleaseWriterLock();
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            GetReaderLock();

            try
            {
                return Collection.TryGetValue(key, out value);
            }
            finally { ReleaseReaderLock(); }
        }

        public ICollection<TValue> Values
        {
            get
            {
                GetReaderLock();
                try
                {
                    return Collection.Values;
                }
                finally { ReleaseReaderLock(); }
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                GetReaderLock();

                try
                {
                    // A missing key fails the same way the inner dictionary's indexer does.
                    return Collection[key];
                }
                finally { ReleaseReaderLock(); }
            }
            set
            {
                GetWriterLock();

                try
                {
                    TDictionary coll = Collection;
                    // The inner indexer adds a new key or replaces the value of an existing one.
                    coll[key] = value;
                }
                finally { ReleaseWriterLock(); }
            }
        }

        #endregion IDictionary<Key, Value> Members


        #region Custom Members

        public TKey[] GetKeysArray()
        {
            GetReaderLock();

            try
            {
                // Count takes the reader lock again on this thread while it is already held, which
                // ReaderWriterLock allows. Sizing and copying happen under one lock, so writers
                // going through this wrapper cannot change the size in between.
                TKey[] retVal = new TKey[Count];
                Collection.Keys.CopyTo(retVal, 0);
                return retVal;
            }
            finally { ReleaseReaderLock(); }
        }
                
        public TValue[] GetValuesArray()
        {
            GetReaderLock();

            try
            {
                // Works the same way as GetKeysArray: for example, three entries give a
                // three-element array filled from index 0.
                TValue[] retVal = new TValue[Count];
                Collection.Values.CopyTo(retVal, 0);
                return retVal;
            }
            finally { ReleaseReaderLock(); }
        }

        #endregion Custom Members
    }
}
