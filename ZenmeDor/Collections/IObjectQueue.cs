namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a first-in first-out queue that can be peeked, pulled in batches and sorted.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IObjectQueue<T> : IEnumerable<T>
    {
        /// <summary>
        /// This property returns the number of items queued.
        /// </summary>
        int Count
        {
            get;
        }

        /// <summary>
        /// This method adds an item to the end of the queue.
        /// </summary>
        /// <param name="item">The item.</param>
        void Push(T item);

        /// <summary>
        /// This method adds items to the end of the queue.
        /// </summary>
        /// <param name="items">The items.</param>
        void Push(IEnumerable<T> items);

        /// <summary>
        /// This method removes and returns the first item, or the default value when empty.
        /// </summary>
        /// <returns>The item.</returns>
        T PullItem();

        /// <summary>
        /// This method removes and returns up to <paramref name="count"/> items from the front.
        /// </summary>
        /// <param name="count">The number of items.</param>
        /// <returns>The items.</returns>
        IList<T> Pull(int count);

        /// <summary>
        /// This method returns the first item without removing it, or the default value when empty.
        /// </summary>
        /// <returns>The item.</returns>
        T PeekItem();

        /// <summary>
        /// This method returns up to <paramref name="count"/> items from the front without removing them.
        /// </summary>
        /// <param name="count">The number of items.</param>
        /// <returns>The items.</returns>
        IList<T> Peek(int count);

        /// <summary>
        /// This method sorts the queue by the default comparer.
        /// </summary>
        void Sort();

        /// <summary>
        /// This method sorts the queue by the specified comparer.
        /// </summary>
        /// <param name="comparer">The comparer.</param>
        void Sort(IComparer<T> comparer);
    }

    /// <summary>
    /// This interface is a queue whose items can also be removed from the middle.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IAlterableObjectQueue<T> : IObjectQueue<T>
    {
        /// <summary>
        /// This method removes the item at an index.
        /// </summary>
        /// <param name="index">The index.</param>
        void RemoveAt(int index);

        /// <summary>
        /// This method removes an item.
        /// </summary>
        /// <param name="item">The item.</param>
        void Remove(T item);
    }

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

    /// <summary>
    /// This interface is an alterable queue guarded by a lock.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeAlterableObjectQueue<T> : IThreadsafeObjectQueue<T>, IAlterableObjectQueue<T>
    {
    }
}
