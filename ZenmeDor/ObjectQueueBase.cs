/*
 * Implements a first-in, first-out queue over a List<T>, which subclasses reach through the
 * protected Items field. Push appends at the end and every pull or peek reads from index 0, so
 * Sort reorders what comes out next. Each removal from the front shifts the remaining items, which
 * costs time proportional to the queue's length.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor
{
    public abstract class ObjectQueueBase<T> : IObjectQueue<T>
    {
        protected readonly List<T> Items;

        protected ObjectQueueBase()
        {
            Items = new List<T>();
        }

        protected ObjectQueueBase(IEnumerable<T> initialList)
        {
            // Copies the initial items, so later changes to the source sequence do not affect the
            // queue. A null sequence makes the List constructor throw.
            Items = new List<T>(initialList);
        }

        #region IObjectQueue<T> Members

        public int Count
        {
            get { return Items.Count; }
        }

        public void Push(T item)
        {
            Items.Add(item);
        }

        public void Push(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            // Hands the sequence and the single-item Push to Visitor.Visit.
            Visitor.Visit(items, Push);
        }

        public T PullItem()
        {
            // An empty queue returns default(T) instead of throwing, so a null or zero result
            // cannot tell an empty queue from a stored default value.
            T ret = default(T);

            if (Items.Count > 0)
            {
                ret = Items[0];
                Items.RemoveAt(0);
            }

            return ret;
        }

        public IList<T> Pull(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            IList<T> ret = new List<T>();

            // Stops early when the queue runs out: Pull(5) on three items returns those three and
            // leaves the queue empty, and Pull(0) returns an empty list.
            for (int i = 0; i < count && Items.Count > 0; i++)
            {
                ret.Add(Items[0]);
                Items.RemoveAt(0);
            }

            return ret;
        }

        public T PeekItem()
        {
            T item = default(T);

            if (Items.Count > 0)
            {
                item = Items[0];
            }

            return item;
        }

        public IList<T> Peek(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            IList<T> ret = new List<T>();

            // Reads without removing anything. Like Pull, it returns fewer than count items when
            // the queue is shorter.
            for (int i = 0; i < count && i < Items.Count; i++)
            {
                ret.Add(Items[i]);
            }

            return ret;
        }

        public void Sort()
        {
            Sort(Comparer<T>.Default);
        }

        public void Sort(IComparer<T> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            // Sorts in place, which changes the order in which PullItem and Pull return items.
            Items.Sort(comparer);
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates the live list, so pushing or pulling during a foreach makes the List
            // enumerator throw InvalidOperationException.
            return Items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        #endregion
    }
}
