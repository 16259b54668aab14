using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// A class that implements a threadsafe ICollection in the same way
    /// that other ThreadsafeCollections are implemented.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public class ThreadsafeCollection<TValue> : ThreadsafeCollectionBase<ICollection<TValue>, TValue>
    {
        #region Constructor

        public ThreadsafeCollection(ICollection<TValue> collection) : base(collection)
        {
        }

        public ThreadsafeCollection(ICollection<TValue> collection, ReaderWriterLock collectionLock)
            : base(collection, collectionLock)
        {
        }
        #endregion
    }
}
