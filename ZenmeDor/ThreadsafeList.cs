using System;
using System.Collections.Generic;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// A class that decorates an IList<T> so that threadsfafe access to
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
    public class ThreadsafeList<TValue> : ThreadsafeCollectionBase<IList<TValue>, TValue>, IThreadsafeList<TValue>
    {
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ThreadsafeList() : this(new List<TValue>())
        {
        }

        /// <summary>
        /// Long form constructor.
        /// </summary>
        /// <param name="innerList"></param>
        public ThreadsafeList(IList<TValue> innerList) : base(innerList)
        {
        }

        #endregion Constructor

        #region IList<T> Members

        /// <summary>
        /// Returns -1 when absent; the index may be stale once the lock is released.
        /// </summary>
        public int IndexOf(TValue item)
        {
            GetReaderLock();

            try
            {
                return Collection.IndexOf(item);
            }
            finally { ReleaseReaderLock(); }
        }

        /// <summary>
        /// Index checks belong to the wrapped list; the writer lock is released even when it
        /// throws.
        /// </summary>
        public void Insert(int index, TValue item)
        {
            GetWriterLock();

            try
            {
                Collection.Insert(index, item);
            }
            finally { ReleaseWriterLock(); }

        }

        /// <summary>
        /// Later items shift down by one, so indexes taken earlier by other threads may no longer
        /// point to the same items.
        /// </summary>
        public void RemoveAt(int index)
        {
            GetWriterLock();

            try
            {
                Collection.RemoveAt(index);
            }
            finally { ReleaseWriterLock(); }
        }
        
        /// <summary>
        /// Reads and writes by index are each atomic, but reading and then writing is not one step.
        /// </summary>
        public TValue this[int index]
        {
            get
            {
                GetReaderLock();

                try
                {
                    return Collection[index];
                }
                finally
                {
                    ReleaseReaderLock();
                }
            }
            set
            {
                GetWriterLock();

                try
                {
                    Collection[index] = value;
                }
                finally { ReleaseWriterLock(); }

            }
        }
        #endregion
    }
}
