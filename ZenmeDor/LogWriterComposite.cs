/*
 * Passes each log entry, and the Dispose call, to every writer in the list in insertion order.
 */
namespace ZenmeDor
{
    using System;

    public sealed class LogWriterComposite : LogWriterCollection, ILogWriterComposite, ILogWriter
    {
        #region ILogWriter Members

        public void WriteLogEntry(ILogEntry logEntry)
        {
            // If one writer throws, the exception propagates at once and the writers after it
            // never receive the entry.
            foreach (var logWriter in this)
            {
                logWriter.WriteLogEntry(logEntry);
            }
        }

        #endregion ILogWriter Members

        #region IDisposable Members

        public void Dispose()
        {
            foreach (IDisposable logWriter in this)
            {
                logWriter.Dispose();
            }
        }

        #endregion IDisposable Members
    }
}
