using System.Collections.Generic;

namespace ZenmeDor
{
    /// <summary>
    /// A class that decorates an ITwoWayDictionary in a threadsafe way.  It can
    /// be used as an IDictionary or as an ITwoWayDictionary.  A use case for
    /// this type is where the Decorated object is mapping values such as
    /// keys that are obtained from name and CRC lists.  This permits getting
    /// the value of name and CRC values from either direction to support
    /// action processes.
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    public class ThreadsafeTwoWayDictionary<T1, T2> : ThreadsafeDictionaryBase<T1, T2, ITwoWayDictionary<T1, T2>>, IThreadsafeTwoWayDictionary<T1, T2>
    {

        #region Constructors

        public ThreadsafeTwoWayDictionary()
            : this(new TwoWayDictionary<T1, T2>())
        {
        }

        public ThreadsafeTwoWayDictionary(ITwoWayDictionary<T1, T2> innerTwoWayDictionary)
            : base(innerTwoWayDictionary)
        {
        }

        #endregion Constructors

        #region ITwoWayDictionary<T1, T2> Members

        /// <summary>
        /// Looks up by value while sharing the reader lock with the forward lookups.
        /// </summary>
        public bool ContainsReverseKey(T2 reverseKey)
        {
            GetReaderLock();

            try
            {
                return Collection.ContainsReverseKey(reverseKey);
            }
            finally { ReleaseReaderLock(); }
        }

        /// <summary>
        /// The reverse value is assigned under the reader lock together with the result.
        /// </summary>
        public bool TryGetReverseValue(T2 reverseKey, out T1 reverseValue)
        {
            GetReaderLock();

            try
            {
                return Collection.TryGetReverseValue(reverseKey, out reverseValue);
            }
            finally { ReleaseReaderLock(); }
        }
        #endregion
    }
}
