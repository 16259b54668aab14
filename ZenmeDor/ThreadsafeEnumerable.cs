using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// A base class for defining Enumerables that provide threadsafe access.
    /// Do not allow  decorator class to be derived by external sources, but 
    /// allow some inheritance so customized classes can be made by
    /// extending.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public abstract class ThreadsafeEnumerable<TEnumerable, TValue> : IEnumerable<TValue>
        where TEnumerable : IEnumerable<TValue>
    {
        #region Private Members

        /// <summary>
        /// Threads must hold a local reference to this enumerable to get a copy
        /// of the underlying collection since the lock times out.
        /// </summary>
        private readonly TEnumerable _Collection;

        /// <summary>
        /// The reader/writer lock that is held when a thread is available.
        /// </summary>
        private readonly ReaderWriterLock _Lock;

        /// <summary>
        /// Amount of time to wait on a lock.
        /// </summary>
        private static readonly TimeSpan LockTime = new TimeSpan(0, 0, 1);

        #endregion

        #region Constructor

        /// <summary>
        /// A special constructor that allows derivience without exposure of a
        /// locking semantics.
        /// </summary>
        /// <param name="collection"></param>
        protected ThreadsafeEnumerable(TEnumerable collection) : this(collection, new ReaderWriterLock())
        {
        }

        /// <summary>
        /// A special constructor that allows derivience but no access to
        /// the collectionLock.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="collectionLock"></param>
        protected ThreadsafeEnumerable(TEnumerable collection, ReaderWriterLock collectionLock)
        {
            // A null lock would only fail later, on the first acquire, so it is rejected here at
            // construction.
            if (collectionLock == null)
            {
                throw new ArgumentNullException("collectionLock");
            }

            // Equals against default rejects a null reference collection; for a value-type
            // TEnumerable it rejects only the all-default instance.
            if (Equals(collection, default(TEnumerable)))
            {
                throw new ArgumentOutOfRangeException("collection");
            }

            // The collection is held by reference, so anyone else holding it can change it without
            // taking this lock.
            this._Collection = collection;
            this._Lock = collectionLock;
        }


        /// <summary>
        /// Get the read only collection that underlies the decorated object.
        /// Do not use this member as a part of the public interface.
        /// This is a special convenience function that provides convenient access
        /// internally to the locking context so that derivitive works can be
        /// constructed and so the derivitive works never are exposed to the
        /// locking cost.   The locking cost would eat tails as a decorator 
        /// obtained members of the ThreadsafeEnumerable collection would
        /// obtain a type to have a reference to a thread unsafe object and 
        /// potentially malicious programs could hold this reference while
        /// constructing a race condition with another thread.  
        /// This collection is not obtained from the bounded 
        /// collection from providing a way to get intial values that are
        /// then copied to other collections prior to starting.
        /// </summary>
        protected TEnumerable Collection
        {
            // Derived classes must take the reader or writer lock themselves before touching this
            // collection.
            get
            {
                return this._Collection;
            }
        }

        #endregion

        /// <summary>
        /// Enumeration runs over a copy of the wrapped collection taken under the reader lock.
        /// </summary>
        public IEnumerator<TValue> GetEnumerator()
        {
            this.GetReaderLock();
            try
            {
                return new List<TValue>(this._Collection).GetEnumerator();
            }
            finally
            {
                this.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// This non-generic form goes through the same locked copy.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    
        /// <summary>
        /// Waits up to one second; if the lock is not granted in that time, ReaderWriterLock throws
        /// an ApplicationException instead of blocking forever.
        /// </summary>
        protected void GetReaderLock()
        {
            this._Lock.AcquireReaderLock(LockTime);
        }

        /// <summary>
        /// Call this only after a successful GetReaderLock on the same thread; releasing a lock the
        /// thread does not hold throws.
        /// </summary>
        protected void ReleaseReaderLock()
        {
            this._Lock.ReleaseReaderLock();
        }

        /// <summary>
        /// Uses the same one-second timeout; a thread that already holds a reader lock and asks for
        /// the writer lock waits on itself until the timeout.
        /// </summary>
        protected void GetWriterLock()
        {
            this._Lock.AcquireWriterLock(LockTime);
        }

        /// <summary>
        /// Must pair with a successful GetWriterLock on the same thread.
        /// </summary>
        protected void ReleaseWriterLock()
        {
            this._Lock.ReleaseWriterLock();
        }
    }
}
