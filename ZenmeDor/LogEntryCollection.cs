using System.Collections.ObjectModel;

namespace ZenmeDor
{
    /// <inheritdoc cref="ILogEntryCollection" />
    public class LogEntryCollection : Collection<ILogEntry>,
        ILogEntryCollection
    {
    }
}
