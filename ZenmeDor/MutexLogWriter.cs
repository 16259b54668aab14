/*
 * Serialises writes to a wrapped writer through a named mutex, so threads, and processes that open
 * the same mutex name, write one at a time.
 */
namespace ZenmeDor
{
    using System;
    using System.Threading;

    public class MutexLogWriter : ILogWriter
    {
        private readonly ILogWriter _DecoratedWriter;

        private readonly Mutex _LogWriterMutex;

        public MutexLogWriter(ILogWriter decoratedWriter, string mutexName)
        {
            if (decoratedWriter == null) throw new ArgumentNullException("decoratedWriter");
            if (mutexName == null) throw new ArgumentNullException("mutexName");

            _DecoratedWriter = decoratedWriter;
            // The mutex is not owned on creation; each write takes ownership through WaitOne,
            // which waits with no timeout.
            _LogWriterMutex = new Mutex(false, mutexName);
        }

        public void WriteLogEntry(ILogEntry logEntry)
        {
            _LogWriterMutex.WaitOne();
            try
            {
                _DecoratedWriter.WriteLogEntry(logEntry);
            }
            finally
            {
                // The mutex is released in finally, on the same thread that acquired it as Mutex
                // requires, even when the wrapped writer throws.
                _LogWriterMutex.ReleaseMutex();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            _DecoratedWriter.Dispose();
        }

        #endregion IDisposable Members
    }
}
