namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This class is the keyed list of nodes at one level of a general tree. Looking up a missing
    /// key through the indexer returns the default value instead of throwing.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public class DictionaryList<TKey, TValue> : Dictionary<TKey, TValue>, IDictionary<TKey, TValue>
    {
        /// <summary>
        /// This indexer gets the value of a key, or the default value when the key is missing, and
        /// sets the value of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        public new TValue this[TKey key]
        {
            get
            {
                TValue value;
                this.TryGetValue(key, out value);
                return value;
            }

            set
            {
                base[key] = value;
            }
        }
    }
}
