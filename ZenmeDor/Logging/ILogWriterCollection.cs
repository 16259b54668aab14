namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection of log writers.
    /// </summary>
    public interface ILogWriterCollection : ICollection<ILogWriter>
    {
    }

    /// <summary>
    /// This interface is a thread-safe collection of log writers.
    /// </summary>
    public interface ILogWriterThreadsafeCollection : ILogWriterCollection, IThreadsafeCollection<ILogWriter>
    {
    }

    /// <summary>
    /// This interface is a collection of log writers that writes each entry to every writer it holds.
    /// </summary>
    public interface ILogWriterComposite : ILogWriter, ICollection<ILogWriter>
    {
    }

    /// <summary>
    /// This interface is a collection of log entries.
    /// </summary>
    public interface ILogEntryCollection : ICollection<ILogEntry>
    {
    }
}
