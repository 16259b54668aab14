namespace ZenmeDor
{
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
}
