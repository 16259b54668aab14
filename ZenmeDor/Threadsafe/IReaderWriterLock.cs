namespace ZenmeDor.Threadsafe
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a lock that admits many readers or one writer.
    /// </summary>
    public interface IReaderWriterLock
    {
        /// <summary>
        /// This method acquires the lock for reading.
        /// </summary>
        void AcquireReaderLock();

        /// <summary>
        /// This method releases the lock held for reading.
        /// </summary>
        void ReleaseReaderLock();

        /// <summary>
        /// This method acquires the lock for writing.
        /// </summary>
        void AcquireWriterLock();

        /// <summary>
        /// This method releases the lock held for writing.
        /// </summary>
        void ReleaseWriterLock();
    }

    /// <summary>
    /// This interface is a set of unique items.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IHashSet<T> : ICollection<T>
    {
        /// <summary>
        /// This method adds every item of a sequence that is not yet in the set.
        /// </summary>
        /// <param name="enumerable">The items.</param>
        void UnionWith(IEnumerable<T> enumerable);
    }
}
