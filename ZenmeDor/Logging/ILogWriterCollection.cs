namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection of log writers.
    /// </summary>
    public interface ILogWriterCollection : ICollection<ILogWriter>
    {
    }
}
