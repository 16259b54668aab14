namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface receives the log entries read by a log watcher.
    /// </summary>
    public interface ILogViewer : IDisposable
    {
        /// <summary>
        /// This method adds log entries to the viewer.
        /// </summary>
        /// <param name="entries">The entries to add.</param>
        void AddLogEntries(IEnumerable<ILogEntry> entries);
    }
}
