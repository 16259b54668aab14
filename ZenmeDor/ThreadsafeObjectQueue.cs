using System.Collections.Generic;
using System.Collections.Concurrent;

namespace ZenmeDor
{
    /// <summary>
    /// A classs that implements a threadsafe Queue in the same way that
    /// the other threadsafe decorators are implemented for threadsafe use.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ThreadsafeObjectQueue<T> : ThreadsafeObjectQueueBase<T, IObjectQueue<T>>
    {
        #region Constructors

        /// <summary>
        /// Wraps a new ObjectQueue as the default store.
        /// </summary>
        public ThreadsafeObjectQueue() : this(new ObjectQueue<T>())
        {
        }

        public ThreadsafeObjectQueue(IObjectQueue<T> innerQueue) : base(innerQueue)
        {
        }

        #endregion
    }
}
