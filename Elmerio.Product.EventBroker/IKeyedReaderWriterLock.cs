/*
 * Contract that runs a work delegate under a reader or writer lock, given a key and timeout.
 */
namespace Elmerio.Product.EventBroker
{
  using System;
  using System.Threading;

  public interface IKeyedReaderWriterLock<TKey> : IDisposable
  {
    void RunWithWriterLock(TKey key, TimeSpan timeout, Action<ReaderWriterLock> work);
    void RunWithReaderLock(TKey engine, TimeSpan timeout, Action<ReaderWriterLock> work);
  }
}
