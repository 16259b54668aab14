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
}
