/*
 * Gives each key its own ReaderWriterLock, created on first use. Work on different keys never
 * blocks. On the same key, readers share access and a writer is exclusive. Locks stay in the
 * dictionary until Dispose clears it.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using ZenmeDor;

    public class KeyedReaderWriterLock<TKey> :
        IKeyedReaderWriterLock<TKey>
    {
        /// <summary>
        /// Guarded by locking on the dictionary itself.
        /// </summary>
        private readonly IDictionary<TKey, ReaderWriterLock> _KeyedLockDictionary;

        protected KeyedReaderWriterLock()
        {
            _KeyedLockDictionary = new Dictionary<TKey, ReaderWriterLock>();
        }

        protected KeyedReaderWriterLock(IEnumerable<TKey> initialKnownKeys)
            : this()
        {
            // Dictionary.Add throws if the initial keys contain a duplicate.
            initialKnownKeys.Visit(key => _KeyedLockDictionary.Add(key, new ReaderWriterLock()));
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Drops every lock. A later call on any key creates a fresh one.
            _KeyedLockDictionary.Clear();
        }

        public void RunWithWriterLock(TKey key, TimeSpan timeout, Action<ReaderWriterLock> work)
        {
            RunWorkWithLock(
                key,
                work,
                readerWriterLock => readerWriterLock.AcquireWriterLock(timeout),
                readerWriterLock => readerWriterLock.ReleaseWriterLock()
                );
        }

        public void RunWithReaderLock(TKey engine, TimeSpan timeout, Action<ReaderWriterLock> work)
        {
            RunWorkWithLock(
                engine,
                work,
                readerWriterLock => readerWriterLock.AcquireReaderLock(timeout),
                readerWriterLock => readerWriterLock.ReleaseReaderLock()
                );
        }

        private void RunWorkWithLock(
            TKey key,
            Action<ReaderWriterLock> work,
            Action<ReaderWriterLock> acquireAction,
            Action<ReaderWriterLock> releaseAction
            )
        {
            ReaderWriterLock readerWriterLock;
            // The lookup and insert run under one lock, so threads that see a new key at
            // once share a single ReaderWriterLock.
            lock (_KeyedLockDictionary)
            {
                if (!_KeyedLockDictionary.TryGetValue(key, out readerWriterLock))
                {
                    readerWriterLock = new ReaderWriterLock();
                    _KeyedLockDictionary.Add(key, readerWriterLock);
                }
            }

            // Acquisition is outside the try. If it times out and throws, the release is skipped,
            // which is correct because the lock was never held.
            acquireAction(readerWriterLock);

            try
            {
                work(readerWriterLock);
            }
            finally
            {
                // Runs even when the work throws, so the key's lock is never left held.
                releaseAction(readerWriterLock);
            }
        }
    }
}
