namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This interface writes log entries to a destination.
    /// </summary>
    public interface ILogWriter : IDisposable
    {
        /// <summary>
        /// This method writes the specified log entry.
        /// </summary>
        /// <param name="logEntry">The log entry to write.</param>
        void WriteLogEntry(ILogEntry logEntry);
    }
}
