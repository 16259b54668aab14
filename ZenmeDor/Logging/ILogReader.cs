namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface reads log entries back, whole, by page or by search text.
    /// </summary>
    public interface ILogReader
    {
        /// <summary>
        /// This method reads every log entry.
        /// </summary>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLog();

        /// <summary>
        /// This method reads a page of log entries.
        /// </summary>
        /// <param name="skip">The number of entries to skip.</param>
        /// <param name="take">The number of entries to return.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLog(int skip, int take);

        /// <summary>
        /// This method reads the log entries that contain the search text.
        /// </summary>
        /// <param name="search">The text to search for.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLogSearch(string search);

        /// <summary>
        /// This method reads a page of the log entries that contain the search text.
        /// </summary>
        /// <param name="search">The text to search for.</param>
        /// <param name="skip">The number of entries to skip.</param>
        /// <param name="take">The number of entries to return.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLogSearch(string search, int skip, int take);

        /// <summary>
        /// This method counts the log entries.
        /// </summary>
        /// <returns>The number of entries.</returns>
        int LogCount();

        /// <summary>
        /// This method counts the log entries that contain the search text.
        /// </summary>
        /// <param name="search">The text to search for.</param>
        /// <returns>The number of entries.</returns>
        int LogCountSearch(string search);
    }
}
