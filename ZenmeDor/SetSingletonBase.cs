/*
 * Singleton whose instance can be replaced at runtime, guarding reads and writes of the shared
 * instance with a reader-writer lock so readers run together while a replacement is exclusive.
 */
using System;
using System.Threading;

namespace ZenmeDor
{
    public abstract class SetSingletonBase<TInstance, TType> : SingletonBase<TInstance, TType> where TType : TInstance
    {
        private static readonly TimeSpan DefaultTimeoutPeriod;
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each type pair gets its
        /// own lock.
        /// </summary>
        private static readonly ReaderWriterLock Lock;

        static SetSingletonBase()
        {
            Lock = new ReaderWriterLock();
            DefaultTimeoutPeriod = new TimeSpan(0, 0, 1);
        }

        public new static TInstance Instance
        {
            get
            {
                // If the lock is not granted within one second, AcquireReaderLock throws an
                // ApplicationException.
                Lock.AcquireReaderLock(DefaultTimeoutPeriod);
                try
                {
                    return GetInstance();
                }
                finally
                {
                    Lock.ReleaseReaderLock();
                }
            }
            set
            {
                if (Equals(value, default(TInstance)))
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                Lock.AcquireWriterLock(DefaultTimeoutPeriod);
                try
                {
                    SetInstance(value);
                }
                finally
                {
                    Lock.ReleaseWriterLock();
                }
            }
        }
    }
}
