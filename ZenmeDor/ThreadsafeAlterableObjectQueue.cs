/*
 * Adds removal by index or by item to the locked queue wrapper. Each removal takes the base
 * class's writer lock, so it never interleaves with pushes, pulls or peeks made through this
 * wrapper. The parameterless constructor wraps a new AlterableObjectQueue.
 */
using System;

namespace ZenmeDor
{
  public class ThreadsafeAlterableObjectQueue<T>
    : ThreadsafeObjectQueueBase<T, IAlterableObjectQueue<T>>,
    IThreadsafeAlterableObjectQueue<T>
  {
    #region Ctor

    public ThreadsafeAlterableObjectQueue()
      : this(new AlterableObjectQueue<T>())
    {
    }

    public ThreadsafeAlterableObjectQueue(IAlterableObjectQueue<T> innerQueue)
      : base(innerQueue)
    {
    }
    #endregion

    #region IAlterableObjectQueue Members

    public void RemoveAt(Int32 index)
    {
      // The wait is limited to the base TimeOut of one second. On timeout the exception is thrown
      // before the try, so no release is attempted.
      Lock.AcquireWriterLock(TimeOut);
      try
      {
        InnerQueue.RemoveAt(index);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }
    }

    public void Remove(T item)
    {
      Lock.AcquireWriterLock(TimeOut);
      try
      {
        InnerQueue.Remove(item);
      }
      finally
      {
        Lock.ReleaseWriterLock();
      }
    }

    #endregion
  }
}
