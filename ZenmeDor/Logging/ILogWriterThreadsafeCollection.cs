namespace ZenmeDor
{
    /// <summary>
    /// This interface is a thread-safe collection of log writers.
    /// </summary>
    public interface ILogWriterThreadsafeCollection : ILogWriterCollection, IThreadsafeCollection<ILogWriter>
    {
    }
}
