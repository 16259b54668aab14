/*
 * Adapts System.Threading.ReaderWriterLock to IReaderWriterLock, with one lock per instance. Each
 * acquire waits up to one hour and then throws ApplicationException. Each release must come from
 * the thread holding the matching lock.
 */
using System;
using System.Threading;

namespace ZenmeDor.Threadsafe
{
  public class ReaderWriterResourceLock : IReaderWriterLock
  {
    #region Constants

    /// <summary>
    /// One hour: 1 hour, 0 minutes, 0 seconds.
    /// </summary>
    private static readonly TimeSpan LockTimeout = new TimeSpan(1, 0, 0);
    #endregion

    #region Ctor

    public ReaderWriterResourceLock()
    {
      _Lock = new ReaderWriterLock();
    }
    #endregion

    #region IReaderWriterLock Members

    public void AcquireReaderLock()
    {
      _Lock.AcquireReaderLock(LockTimeout);
    }

    public void ReleaseReaderLock()
    {
      _Lock.ReleaseReaderLock();
    }

    public void AcquireWriterLock()
    {
      _Lock.AcquireWriterLock(LockTimeout);
    }

    public void ReleaseWriterLock()
    {
      _Lock.ReleaseWriterLock();
    }

    #endregion

    #region Data members

    private readonly ReaderWriterLock _Lock;

    #endregion
  }
}
