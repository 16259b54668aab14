namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection of log entries.
    /// </summary>
    public interface ILogEntryCollection : ICollection<ILogEntry>
    {
    }
}
