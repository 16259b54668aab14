using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;

namespace ZenmeDor
{
    /// <summary>
    /// This is a decorator class for Stacks.  It is implementing a threadsafe
    /// version of a semantic decorator on the IStack<T> interface via a private
    /// member variable of type IStack<T>.  The use of IStack<T> protects the
    /// collection type.  Additional methods to IStack<T> inherited
    /// from other base interfaces are also implmented so that they are
    /// threadsafe.  All calls to other collection implementations are locked on the 
    /// internal ReaderWriter based on lock type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ThreadsafeStack<T> : IStack<T>
    {
        #region Private Members

        /// <summary>
        /// One-second wait for any lock; on timeout ReaderWriterLock throws instead of blocking.
        /// </summary>
        private static readonly TimeSpan _TimeOut = new TimeSpan(0, 0, 1);

        private readonly IStack<T> _DecoratedStack;

        private readonly ReaderWriterLock _Lock;
        #endregion

        #region Constructors

        public ThreadsafeStack() : this(null)
        {
        }

        /// <summary>
        /// A null stack is replaced with a new GenericStack, so the wrapped stack is never null.
        /// </summary>
        public ThreadsafeStack(IStack<T> decoratedStack)
        {
            this._DecoratedStack = decoratedStack;

            if (this._DecoratedStack == null)
            {
                this._DecoratedStack = new GenericStack<T>();
            }
            
            // The lock is private, so this stack cannot share it with other wrappers.
            this._Lock = new ReaderWriterLock();
        }

        #endregion Constructors

        #region IStack<T> implementation

        public T Peek()
        {
            this._Lock.AcquireReaderLock(_TimeOut);

            try
            {
                return this._DecoratedStack.Peek();
            }
            finally
            {
                this._Lock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Pop takes the writer lock because it changes the stack; what happens on an empty stack
        /// depends on the wrapped stack.
        /// </summary>
        public T Pop()
        {
            this._Lock.AcquireWriterLock(_TimeOut);

            try
            {
                return this._DecoratedStack.Pop();
            }
            finally
            {
                this._Lock.ReleaseWriterLock();
            }
        }

        public void Push(T value)
        {
            this._Lock.AcquireWriterLock(_TimeOut);

            try
            {
                this._DecoratedStack.Push(value);
            }
            finally
            {
                this._Lock.ReleaseWriterLock();
            }
        }

        #endregion IStack<T> implementation

        #region ITrimable implementation

        public void TrimExcess()
        {
            this._Lock.AcquireWriterLock(_TimeOut);

            try
            {
                this._DecoratedStack.TrimExcess();
            }
            finally
            {
                this._Lock.ReleaseWriterLock();
            }
        }

        #endregion ITrimable implementation

        #region ICollection implementation

        /// <summary>
        /// Copies through the non-generic ICollection form under the shared lock.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            this._Lock.AcquireReaderLock(_TimeOut);

            try
            {
                ((ICollection)this._DecoratedStack).CopyTo(array, index);
            }
            finally
            {
                this._Lock.ReleaseReaderLock();
            }
        }

        public int Count
        {
            get
            {
                this._Lock.AcquireReaderLock(_TimeOut);

                try
                {
                    return ((ICollection)this._DecoratedStack).Count;
                }
                finally
                {
                    this._Lock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// This always reports true, but locking SyncRoot does not take the reader/writer lock
        /// these methods use.
        /// </summary>
        public bool IsSynchronized
        {
            get { return true; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion ICollection implementation

        #region IEnumerable implementation

        /// <summary>
        /// Enumeration walks a copy taken under the shared lock, so a concurrent push or pop cannot break it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.Snapshot().GetEnumerator();
        }

        private List<T> Snapshot()
        {
            this._Lock.AcquireReaderLock(_TimeOut);

            try
            {
                return new List<T>(this._DecoratedStack);
            }
            finally
            {
                this._Lock.ReleaseReaderLock();
            }
        }

        #endregion IEnumerable implementation

        System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
        {
            return this.Snapshot().GetEnumerator();
        }
    }
}
