using System.Collections.Generic;

namespace ZenmeDor
{
    /// <summary>
    /// A class that implements the IDictionary<K,V> interface in a threadsafe
    /// way.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class ThreadsafeDictionary<TKey, TValue> : ThreadsafeDictionaryBase<TKey, TValue, IDictionary<TKey, TValue>>
    {
        /// <summary>
        /// Default constructor to use viable default contained that is a
        /// Dictionary.
        /// </summary>
        public ThreadsafeDictionary() : this(new Dictionary<TKey, TValue>())
        {
        }

        /// <summary>
        /// The given dictionary is wrapped by reference, not copied.
        /// </summary>
        public ThreadsafeDictionary(IDictionary<TKey, TValue> innerDictionary) : base(innerDictionary)
        {
        }

    }
}
