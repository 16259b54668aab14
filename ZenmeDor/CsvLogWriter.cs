using System;
using System.IO;
using System.Text;

namespace ZenmeDor
{
    /// <summary>
    /// Logging mechanism to write to a comma separated format file. 
    /// The file transitions to the current day after midnight.
    /// </summary>
    public class CsvLogWriter : FileLogWriterBase
    {
        #region Private Constants

        private const int CharNotFound = -1;
        private const string DateFormat = "yyyyMMdd";
        private const string DefaultCSVExtension = "csv";
        /// <summary>
        /// A quote inside a value is doubled, following CSV escaping.
        /// </summary>
        private const string DoubleQuote = "\"\"";
        private const string SingleQuote = "\"";
        private const string TimeFormat = "HH:mm:ss";

        #endregion

        #region Private Fields

        /// <summary>
        /// Writes to the log files go one at a time: two appends at once would collide and lose an entry.
        /// </summary>
        private static readonly object _FileLock = new object();

        #endregion

        #region Public Constructors

        /// <summary>
        /// Creates an instance of <see cref="CsvLogWriter"/>.
        /// </summary>
        /// <param name="filePrefix">Log file name prefix.</param>
        /// <param name="logDaysKeep">
        /// How long to keep log files before deleting them.
        /// </param>
        public CsvLogWriter(string filePrefix, int logDaysKeep)
            : base(filePrefix, DefaultCSVExtension, logDaysKeep)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="CsvLogWriter"/>.
        /// </summary>
        /// <param name="fileDirectory">Log file directory informaion.</param>
        /// <param name="filePrefix">Log file name prefix.</param>
        /// <param name="logDaysKeep">
        /// How long to keep log files before deleting them.
        /// </param>
        public CsvLogWriter(DirectoryInfo fileDirectory, string filePrefix, int logDaysKeep)
            : base(fileDirectory, filePrefix, DefaultCSVExtension, logDaysKeep)
        {
        }

        #endregion

        #region Private Static Arrays

        /// <summary>
        /// Commas, quotes and line breaks make a value get quoted.
        /// </summary>
        private static readonly char[] QuoteTriggers = new[] { ',', '"', '\n', '\r' };

        #endregion

        #region Protected methods

        /// <summary>
        /// Writes the log to the file.
        /// </summary>
        /// <param name="logEntry">
        /// <see cref="ILogEntry"/> containing the log entry to be written.
        /// </param>
        /// <param name="filePath">File path to log to.</param>
        protected override void WriteLogEntryBase(ILogEntry logEntry, string filePath)
        {
            if (logEntry == null)
            {
                throw new ArgumentNullException("logEntry");
            }
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            StringBuilder stringBuilder = new StringBuilder();
            // The columns are date, time, source, module, severity, message and level; the readers
            // expect this order.
            stringBuilder.Append(FormatCSVColumn(logEntry.Timestamp.ToString(DateFormat)));
            stringBuilder.Append(',');
            stringBuilder.Append(FormatCSVColumn(logEntry.Timestamp.ToString(TimeFormat)));
            stringBuilder.Append(',');
            stringBuilder.Append(FormatCSVColumn(logEntry.LogEntrySource));
            stringBuilder.Append(',');
            stringBuilder.Append(FormatCSVColumn(logEntry.LogEntryModule));
            stringBuilder.Append(',');
            stringBuilder.Append(FormatCSVColumn(logEntry.LogEntrySeverity.ToString()));
            stringBuilder.Append(',');
            stringBuilder.Append(FormatCSVColumn(logEntry.LogEntryMessage));
            stringBuilder.Append(',');
            stringBuilder.Append(FormatCSVColumn(logEntry.LogEntryLevel.ToString()));
            // Records end in CRLF, the CSV line break.
            stringBuilder.Append("\r\n");

            // The file is opened again for every entry and written as UTF-8, one writer at a time.
            lock (_FileLock)
            {
                File.AppendAllText(filePath, stringBuilder.ToString(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Formats a string to ensure that it ts compatible with CSV format.
        /// </summary>
        /// <param name="value">The string to format.</param>
        /// <returns>Formatted string.</returns>
        private static string FormatCSVColumn(string value)
        {
            string csvValue = value;
            // A null field causes an exception here, and LogWriterBase handles that exception by
            // logging it.
            if (value.IndexOfAny(QuoteTriggers) != CharNotFound)
            {
                csvValue = String.Concat(SingleQuote, value.Replace(SingleQuote, DoubleQuote), SingleQuote);
            }

            return csvValue;
        }

        #endregion
    }
}
