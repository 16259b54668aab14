namespace ZenmeDor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// This class is a read-only view of a dictionary: reads go to the decorated dictionary and
    /// every write throws <see cref="NotSupportedException"/>.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    [Serializable]
    public class ReadOnlyDictionaryDecorator<TKey, TValue> : IDictionary<TKey, TValue>
    {
        #region Constants

        private const string ReadOnlyMessage = "The dictionary is read-only.";

        #endregion

        #region Fields

        private readonly IDictionary<TKey, TValue> _Dictionary;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance over the specified dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary to view.</param>
        public ReadOnlyDictionaryDecorator(IDictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            this._Dictionary = dictionary;
        }

        #endregion

        #region IDictionary<TKey,TValue> Members

        /// <summary>
        /// This property returns the keys of the decorated dictionary.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                return this._Dictionary.Keys;
            }
        }

        /// <summary>
        /// This property returns the values of the decorated dictionary.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                return this._Dictionary.Values;
            }
        }

        /// <summary>
        /// This property returns the number of entries.
        /// </summary>
        public int Count
        {
            get
            {
                return this._Dictionary.Count;
            }
        }

        /// <summary>
        /// This property always returns true.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This indexer returns the value of a key; setting throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        public TValue this[TKey key]
        {
            get
            {
                return this._Dictionary[key];
            }

            set
            {
                throw new NotSupportedException(ReadOnlyMessage);
            }
        }

        /// <summary>
        /// This method returns whether the key is present.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True when the key is present.</returns>
        public bool ContainsKey(TKey key)
        {
            return this._Dictionary.ContainsKey(key);
        }

        /// <summary>
        /// This method gets the value of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value found, or the default value.</param>
        /// <returns>True when the key is present.</returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            return this._Dictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// This method returns whether the entry is present.
        /// </summary>
        /// <param name="item">The entry.</param>
        /// <returns>True when the entry is present.</returns>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return this._Dictionary.Contains(item);
        }

        /// <summary>
        /// This method copies the entries to an array.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The first index written.</param>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            this._Dictionary.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// This method always throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void Add(TKey key, TValue value)
        {
            throw new NotSupportedException(ReadOnlyMessage);
        }

        /// <summary>
        /// This method always throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="item">The entry.</param>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException(ReadOnlyMessage);
        }

        /// <summary>
        /// This method always throws <see cref="NotSupportedException"/>.
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException(ReadOnlyMessage);
        }

        /// <summary>
        /// This method always throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Never returns.</returns>
        public bool Remove(TKey key)
        {
            throw new NotSupportedException(ReadOnlyMessage);
        }

        /// <summary>
        /// This method always throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="item">The entry.</param>
        /// <returns>Never returns.</returns>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException(ReadOnlyMessage);
        }

        /// <summary>
        /// This method returns an enumerator over the entries.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return this._Dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
