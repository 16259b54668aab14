/*
 * A list-backed object queue that adds, on top of the base's first-in, first-out operations,
 * removal of items from anywhere in the queue.
 */
using System.Collections.Generic;

namespace ZenmeDor
{
    public class AlterableObjectQueue<T> : ObjectQueueBase<T>, IAlterableObjectQueue<T>
    {
        public AlterableObjectQueue()
        {
        }

        public AlterableObjectQueue(IEnumerable<T> initialList) : base(initialList)
        {
        }

        #region IAlterableObjectQueue<T> Members

        public void RemoveAt(int index)
        {
            // Index 0 is the next item to be pulled. An index outside the list makes List throw
            // ArgumentOutOfRangeException.
            Items.RemoveAt(index);
        }

        public void Remove(T item)
        {
            // Removes only the first equal occurrence, and the bool result of List.Remove is
            // discarded.
            Items.Remove(item);
        }

        #endregion
    }
}
