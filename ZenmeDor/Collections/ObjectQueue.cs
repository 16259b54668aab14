namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This class is a plain first-in first-out queue of objects.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class ObjectQueue<T> : ObjectQueueBase<T>
    {
        /// <summary>
        /// This constructor initializes a new, empty queue.
        /// </summary>
        public ObjectQueue()
        {
        }

        /// <summary>
        /// This constructor initializes a new queue holding the specified items in order.
        /// </summary>
        /// <param name="initialList">The items.</param>
        public ObjectQueue(IEnumerable<T> initialList)
            : base(initialList)
        {
        }
    }
}
