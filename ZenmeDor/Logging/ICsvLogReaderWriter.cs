namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// This interface writes log entries to daily CSV files and reads them back.
    /// </summary>
    public interface ICsvLogReaderWriter : ILogReader, ILogWriter
    {
        /// <summary>
        /// This method counts the entries of a log file.
        /// </summary>
        /// <param name="fileName">The name of the log file.</param>
        /// <returns>The number of entries.</returns>
        int FileLogCount(string fileName);

        /// <summary>
        /// This method counts the entries of a log file that contain the search text.
        /// </summary>
        /// <param name="fileName">The name of the log file.</param>
        /// <param name="search">The text to search for.</param>
        /// <returns>The number of entries.</returns>
        int FileLogCountSearch(string fileName, string search);

        /// <summary>
        /// This method counts the entries of the log file of a date.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <returns>The number of entries.</returns>
        int FileLogCount(DateTime date);

        /// <summary>
        /// This method counts the entries of the log file of a date that contain the search text.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <param name="search">The text to search for.</param>
        /// <returns>The number of entries.</returns>
        int FileLogCountSearch(DateTime date, string search);

        /// <summary>
        /// This method reads the entries of a log file.
        /// </summary>
        /// <param name="fileName">The name of the log file.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLog(string fileName);

        /// <summary>
        /// This method reads a page of the entries of a log file.
        /// </summary>
        /// <param name="fileName">The name of the log file.</param>
        /// <param name="skip">The number of entries to skip.</param>
        /// <param name="take">The number of entries to return.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLog(string fileName, int skip, int take);

        /// <summary>
        /// This method reads the entries of the log file of a date.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLog(DateTime date);

        /// <summary>
        /// This method reads a page of the entries of the log file of a date.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <param name="skip">The number of entries to skip.</param>
        /// <param name="take">The number of entries to return.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLog(DateTime date, int skip, int take);

        /// <summary>
        /// This method reads the entries of a log file that contain the search text.
        /// </summary>
        /// <param name="fileName">The name of the log file.</param>
        /// <param name="search">The text to search for.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLogSearch(string fileName, string search);

        /// <summary>
        /// This method reads a page of the entries of a log file that contain the search text.
        /// </summary>
        /// <param name="fileName">The name of the log file.</param>
        /// <param name="search">The text to search for.</param>
        /// <param name="skip">The number of entries to skip.</param>
        /// <param name="take">The number of entries to return.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLogSearch(string fileName, string search, int skip, int take);

        /// <summary>
        /// This method reads the entries of the log file of a date that contain the search text.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <param name="search">The text to search for.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search);

        /// <summary>
        /// This method reads a page of the entries of the log file of a date that contain the search text.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <param name="search">The text to search for.</param>
        /// <param name="skip">The number of entries to skip.</param>
        /// <param name="take">The number of entries to return.</param>
        /// <returns>The log entries.</returns>
        IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search, int skip, int take);

        /// <summary>
        /// This method opens the log file of a date for download.
        /// </summary>
        /// <param name="date">The date of the log file.</param>
        /// <returns>A stream over the file.</returns>
        Stream DownloadLogFile(DateTime date);

        /// <summary>
        /// This method returns the dates of the log files present.
        /// </summary>
        /// <returns>The dates.</returns>
        IEnumerable<DateTime> GetAvailableLogFileDates();

        /// <summary>
        /// This method returns the log files present.
        /// </summary>
        /// <returns>The files.</returns>
        FileInfo[] GetAvailableLogFiles();
    }
}
