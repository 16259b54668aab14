/*
 * Reads log entries from a CSV stream, turning each parsed row (a string array from CsvEnumerable)
 * into an ILogEntry through the nested CsvLineValueAdapter. The read, search and count methods all
 * build LINQ queries over the same row sequence, applying LogContains as a filter before any
 * paging. Rows are pulled lazily, only when a caller iterates a returned sequence or asks for a
 * count. Disposing closes the reader wrapped around the input stream.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using ZenmeDor.Collections;

    public class CsvStreamLogReader : ILogReader, IDisposable
    {
        /// <summary>
        /// Row source over _TextReader; each query below enumerates it when its result is iterated.
        /// </summary>
        private readonly IEnumerable<string[]> _CsvReader;
        private readonly Stream _InputStream;
        private readonly TextReader _TextReader;

        /// <summary>
        /// The stream must be non-null; it is wrapped in a StreamReader and then in the CSV row
        /// enumerator.
        /// </summary>
        public CsvStreamLogReader(Stream inputStream)
        {
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }

            _InputStream = inputStream;
            _TextReader = new StreamReader(_InputStream);
            _CsvReader = new CsvEnumerable(_TextReader);
        }

        #region ILogReader Members

        public IEnumerable<ILogEntry> ReadLog()
        {
            var adapter = new CsvLineValueAdapter();
            return _CsvReader.Select<string[], ILogEntry>(line => { return adapter.Transform(line); });
        }

        public void Dispose()
        {
            // Disposing the StreamReader also closes _InputStream, since a StreamReader owns its
            // stream by default.
            _TextReader.Dispose();
        }

        public IEnumerable<ILogEntry> ReadLog(int skip, int take)
        {
            var adapter = new CsvLineValueAdapter();
            // Skip runs before Take, so skip=20 and take=10 yield zero-based rows 20 through 29,
            // or fewer if the stream ends first; nothing is read until the caller enumerates.
            return _CsvReader.Skip(skip).Take(take).Select<string[], ILogEntry>(adapter.Transform);
        }

        public IEnumerable<ILogEntry> ReadLogSearch(string search, int skip, int take)
        {
            var adapter = new CsvLineValueAdapter();
            if (!string.IsNullOrEmpty(search))
            {
                // Filtering comes before paging, so skip and take count only matching rows: with 5
                // matches, skip=3 and take=10 return the 4th and 5th matches.
                return
                    _CsvReader.Where(log => LogContains(log, search))
                        .Skip(skip)
                        .Take(take)
                        .Select<string[], ILogEntry>(adapter.Transform);
            }

            return _CsvReader.Skip(skip).Take(take).Select<string[], ILogEntry>(adapter.Transform);
        }

        public IEnumerable<ILogEntry> ReadLogSearch(string search)
        {
            var adapter = new CsvLineValueAdapter();
            if (!string.IsNullOrEmpty(search))
            {
                return _CsvReader.Where(log => LogContains(log, search)).Select<string[], ILogEntry>(adapter.Transform);
            }

            return _CsvReader.Select<string[], ILogEntry>(adapter.Transform);
        }

        public int LogCount()
        {
            return LogCountSearch(null);
        }

        /// <summary>
        /// Counting enumerates every row; a null or empty search counts all rows, otherwise only
        /// rows where some field contains the search text.
        /// </summary>
        public int LogCountSearch(string search)
        {
            var count = 0;

            if (_CsvReader != null)
            {
                count = !string.IsNullOrEmpty(search)
                    ? _CsvReader.Where(log => LogContains(log, search)).Count()
                    : _CsvReader.Count();
            }

            return count;
        }

        #endregion

        /// <summary>
        /// Case-insensitive substring test across every field of the row; a null or empty search
        /// matches any row.
        /// </summary>
        private static bool LogContains(IEnumerable<string> log, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return true;
            }

            return log.Any(logEntry => logEntry.IndexOf(search, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        private class CsvLineValueAdapter : IValueAdapter<ILogEntry, string[]>
        {
            private const string DateFormat = "yyyyMMdd";

            private const LoggingLevel DefaultLoggingLevel = LoggingLevel.Debug;
            private const SeverityType DefaultSeverityType = SeverityType.Information;

            private const string TimeFormat = "HH:mm:ss";

            #region IValueAdapter<ILogEntry,string[]> Members

            /// <summary>
            /// Maps fields by position: date, time, source, exception, severity, thread id, level.
            /// Missing trailing fields keep empty strings or the defaults above, and an empty array
            /// yields null, which callers then receive as a null entry.
            /// </summary>
            public ILogEntry Transform(string[] baseValue)
            {
                var logDate = DateTime.MinValue;
                ILogEntry log = null;

                if (baseValue.Length > 0)
                {
                    if (baseValue.Length > 0)
                    {
                        // With a null provider the current culture is used; if parsing fails,
                        // logDate is left as DateTime.MinValue.
                        DateTime.TryParseExact(baseValue[0], DateFormat, null, DateTimeStyles.None, out logDate);
                    }

                    DateTime dateTime;
                    if (baseValue.Length > 1 && DateTime.TryParseExact(baseValue[1], TimeFormat, null, DateTimeStyles.None, out dateTime))
                    {
                        // Only the time of day is added: a time field of "14:30:05" adds 14 h 30
                        // min 5 s to the parsed date, or to DateTime.MinValue if the date did not
                        // parse.
                        logDate = logDate.Add(dateTime.TimeOfDay);
                    }

                    var logSource = string.Empty;
                    if (baseValue.Length > 2)
                    {
                        logSource = baseValue[2];
                    }

                    var exception = string.Empty;
                    if (baseValue.Length > 3)
                    {
                        exception = baseValue[3];
                    }

                    var severity = DefaultSeverityType;
                    if (baseValue.Length > 4)
                    {
                        // ConvertToEnum is given the default severity as its fallback value.
                        severity = baseValue[4]
                            .ConvertToEnum<SeverityType>(DefaultSeverityType);
                    }

                    var threadId = string.Empty;
                    if (baseValue.Length > 5)
                    {
                        threadId = baseValue[5];
                    }

                    var level = DefaultLoggingLevel;
                    if (baseValue.Length > 6)
                    {
                        level = baseValue[6]
                            .ConvertToEnum<LoggingLevel>(DefaultLoggingLevel);
                    }

                    log = new LogEntry(logDate, logSource, exception, severity, threadId, level);
                }

                return log;
            }

            #endregion
        }
    }
}
