using System;
using System.Collections.Generic;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// A class that decorates an IList<T> so that threadsafte access to
    /// the elements is accomplished.  It should be taken into consideration that
    /// the returned values from these list should be used locally and consumed
    /// immediately rather than held on to as the IList collection may experience
    /// deadlock if the caller holds too long to evaluate a returned value. 
    /// This can be done by locking the caller into the ReaderWriter Lock
    /// while it holds onto the value.  Be sure that the code path and the
    /// time allowed for this function is short, but still contains enough
    /// concurrency so that to avoid lock wait timeouts that might result in
    /// unhandled exceptions altering the logic flow of the program.  If a
    /// caller holds a lock too long and waits on another resource another
    /// caller is holding and the holding caller is waiting on the list, the
    /// system will experience infinite deadlock.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ThreadsafeCollectionBase<TCollection, TValue> :
        ThreadsafeEnumerable<TCollection, TValue>, IThreadsafeCollection<TValue>
        where TCollection : ICollection<TValue>
    {

        #region Constructor
        
        protected ThreadsafeCollectionBase(TCollection collection) : base(collection)
        {
        }

        protected ThreadsafeCollectionBase(TCollection collection, ReaderWriterLock collectionLock)
            : base(collection, collectionLock)
        {
        }
        #endregion

        #region ICollection Members

        /// <summary>
        /// Writers take the exclusive lock, so no reader runs while the collection changes.
        /// </summary>
        public void Add(TValue item)
        {
            this.GetWriterLock();

            try
            {
                // If Add throws, the finally block still releases the lock.
                this.Collection.Add(item);
            }
            finally { this.ReleaseWriterLock(); }
        }

        public void Clear()
        {
            this.GetWriterLock();

            try
            {
                this.Collection.Clear();
            }
            finally { this.ReleaseWriterLock(); }

        }

        /// <summary>
        /// Several readers may run Contains at once under the shared lock.
        /// </summary>
        public bool Contains(TValue item)
        {
            this.GetReaderLock();

            try
            {
                return this.Collection.Contains(item);
            }
            finally { this.ReleaseReaderLock(); }

        }

        /// <summary>
        /// The array must have room from arrayIndex for Count items; the wrapped collection decides
        /// what it throws when it does not.
        /// </summary>
        public void CopyTo(TValue[] array, int arrayIndex)
        {
            this.GetReaderLock();

            try
            {
                this.Collection.CopyTo(array, arrayIndex);
            }
            finally { this.ReleaseReaderLock(); }
        }

        /// <summary>
        /// The count is exact only while the lock is held and may be stale as soon as it returns.
        /// </summary>
        public int Count
        {
            get
            {
                this.GetReaderLock();

                try
                {
                    return this.Collection.Count;
                }
                finally { this.ReleaseReaderLock(); }

            }
        }

        /// <summary>
        /// Read without a lock because it describes the wrapped collection, not its contents.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.Collection.IsReadOnly;
            }
        }

        /// <summary>
        /// Returns false when the item is absent and leaves the collection unchanged.
        /// </summary>
        public bool Remove(TValue item)
        {
            this.GetWriterLock();

            try
            {
                return this.Collection.Remove(item);
            }
            finally { this.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Sizing the array and copying happen under one reader lock, so no write can change Count
        /// in between. For example, 3 items give a 3-slot array filled from index 0.
        /// </summary>
        public TValue[] GetArray()
        {
            this.GetReaderLock();

            try
            {
                TValue[] arr = new TValue[this.Collection.Count];
                this.Collection.CopyTo(arr, 0);
                return arr;
            }
            finally { this.ReleaseReaderLock(); }
        }


        #endregion ICollection Members
    }
}
