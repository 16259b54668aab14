namespace ZenmeDor
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a last-in first-out stack.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IStack<T> : IEnumerable<T>, ICollection
    {
        /// <summary>
        /// This method returns the top item without removing it.
        /// </summary>
        /// <returns>The item.</returns>
        T Peek();

        /// <summary>
        /// This method removes and returns the top item.
        /// </summary>
        /// <returns>The item.</returns>
        T Pop();

        /// <summary>
        /// This method puts an item on the top.
        /// </summary>
        /// <param name="value">The item.</param>
        void Push(T value);

        /// <summary>
        /// This method frees the spare capacity.
        /// </summary>
        void TrimExcess();
    }
}
