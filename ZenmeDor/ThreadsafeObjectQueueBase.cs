/*
 * Wraps an object queue so every call goes through one ReaderWriterLock. Calls that change the
 * queue (push, pull, sort) take the writer lock, while read-only calls (peek, count) take the
 * reader lock, so several readers can run together. Each lock request waits up to one second and
 * throws ApplicationException if it is not granted. Derived classes reach the inner queue and the
 * lock through protected fields to add further locked operations. Code that uses the inner queue
 * directly bypasses this lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZenmeDor
{
  public abstract class ThreadsafeObjectQueueBase<TItem, TQueue>
    : IThreadsafeObjectQueue<TItem>
    where TQueue : IObjectQueue<TItem>
  {
    #region Ctor

    protected ThreadsafeObjectQueueBase(TQueue innerQueue)
    {
      if (Equals(innerQueue, null))
      {
        throw new ArgumentNullException("innerQueue");
      }

      InnerQueue = innerQueue;
      Lock = new ReaderWriterLock();
    }
    #endregion

    #region IObjectQueue Members

    public void Push(TItem item)
    {
      // The lock is acquired outside the try, so a timeout never reaches the finally, which would
      // otherwise release a lock this thread does not hold.
      Lock.AcquireWriterLock(TimeOut);
      try
      {
        InnerQueue.Push(item);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }
    }

    public void Push(IEnumerable<TItem> items)
    {
      Lock.AcquireWriterLock(TimeOut);
      try
      {
        InnerQueue.Push(items);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }
    }

    public TItem PullItem()
    {
      TItem ret;

      Lock.AcquireWriterLock(TimeOut);
      try
      {
        // Pulling removes items, so it needs the writer lock even though it also returns data.
        ret = InnerQueue.PullItem();
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }

      return (ret);
    }

    public IList<TItem> Pull(Int32 count)
    {
      IList<TItem> ret;

      Lock.AcquireWriterLock(TimeOut);
      try
      {
        ret = InnerQueue.Pull(count);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }

      return (ret);
    }

    public TItem PeekItem()
    {
      TItem ret;

      Lock.AcquireReaderLock(TimeOut);
      try
      {
        ret = InnerQueue.PeekItem();
      }
      finally
      {
        Lock.ReleaseReaderLock();
      }

      return (ret);
    }

    public IList<TItem> Peek(Int32 count)
    {
      IList<TItem> ret;

      Lock.AcquireReaderLock(TimeOut);
      try
      {
        ret = InnerQueue.Peek(count);
      }
      finally
      {
        Lock.ReleaseReaderLock();
      }

      return (ret);
    }

    public Int32 Count
    {
      get
      {
        Int32 ret;

        Lock.AcquireReaderLock(TimeOut);
        try
        {
          ret = InnerQueue.Count;
        }
        finally
        {
          Lock.ReleaseReaderLock();
        }

        return (ret);
      }
    }

    public void Sort()
    {
      Lock.AcquireWriterLock(TimeOut);
      try
      {
        InnerQueue.Sort();
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }
    }

    public void Sort(IComparer<TItem> comparer)
    {
      Lock.AcquireWriterLock(TimeOut);
      try
      {
        InnerQueue.Sort(comparer);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }
    }

    #endregion

    public IEnumerable<TItem> PullAllItems()
    {
      IEnumerable<TItem> ret;

      Lock.AcquireWriterLock(TimeOut);
      try
      {
        // Count and Pull take the lock again while this thread holds the writer lock, which
        // ReaderWriterLock allows. Holding the lock across both calls keeps another writer from
        // changing the queue between reading the count and pulling that many items.
        ret = Pull(Count);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }

      return (ret);
    }

    public IEnumerable<TItem> PeekAllItems()
    {
      IEnumerable<TItem> ret;

      Lock.AcquireReaderLock(TimeOut);
      try
      {
        // The nested reader locks taken by Count and Peek are allowed, and holding this one keeps
        // the count matching the items peeked.
        ret = Peek(Count);
      }
      finally
      {
        Lock.ReleaseReaderLock();
      }

      return (ret);
    }

    /// <summary>
    /// Enumerates a snapshot taken under the read lock, so the queue can change while the
    /// snapshot is enumerated.
    /// </summary>
    public IEnumerator<TItem> GetEnumerator()
    {
      return PeekAllItems().GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #region Members

    /// <summary>
    /// Set once in the constructor. Derived code must wrap every access in Lock, acquiring before
    /// the try and releasing in the finally as done here.
    /// </summary>
    protected readonly TQueue InnerQueue;
    protected readonly ReaderWriterLock Lock;

    #endregion

    #region Constants

    /// <summary>
    /// One second; a lock held longer by another thread makes the waiting call throw.
    /// </summary>
    protected static readonly TimeSpan TimeOut = new TimeSpan(0, 0, 1);
    #endregion
  }
}
