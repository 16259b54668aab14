namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a queue guarded by a lock.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeObjectQueue<T> : IObjectQueue<T>
    {
        /// <summary>
        /// This method removes and returns every item.
        /// </summary>
        /// <returns>The items.</returns>
        IEnumerable<T> PullAllItems();

        /// <summary>
        /// This method returns every item without removing them.
        /// </summary>
        /// <returns>The items.</returns>
        IEnumerable<T> PeekAllItems();
    }
}
