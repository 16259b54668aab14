/*
 * A CSV log writer that can also read its logs back. Each write goes to the base writer first;
 * this class then points a CsvFileLogWatcher at the file just written, and the watcher feeds a
 * CsvLogHolder list held in memory. Reads of today's file come from that list. Today's file is
 * matched by its UTC-date path, ignoring case. Other files are opened read-only and parsed by
 * CsvStreamLogReader. The holder, the watcher and _FilePath are shared between writer and readers
 * and are swapped under _WatcherMutex. Until the first write, or the first count of today's path,
 * the holder is null, so reads of today's file return empty and counts return zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// Logging mechanism to write to a comma separated format file. 
    /// The file transitions to the current day after midnight.
    /// </summary>
    public class CsvLogReaderWriter : CsvLogWriter, ICsvLogReaderWriter
    {
        #region Private Fields

        /// <summary>
        /// Built with the file path and _CsvLogHolder as its ILogViewer, into whose AddLogEntries
        /// entries arrive; replaced whenever the written path changes.
        /// </summary>
        private CsvFileLogWatcher _CsvFileLogWatcher;
        /// <summary>
        /// In-memory entries for _FilePath; null before the first watcher is set and after
        /// DisposeWatcher.
        /// </summary>
        private CsvLogHolder _CsvLogHolder;
        /// <summary>
        /// Path the current watcher follows; compared with ordinal equality to decide whether a new
        /// watcher is needed.
        /// </summary>
        private string _FilePath;
        /// <summary>
        /// Held while the watcher and holder are swapped and while the holder is read, so a reader
        /// never sees a holder halfway through replacement.
        /// </summary>
        private Mutex _WatcherMutex;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Creates an instance of <see cref="CsvLogReaderWriter"/>.
        /// </summary>
        /// <param name="filePrefix">Log file name prefix.</param>
        /// <param name="logDaysKeep">
        /// How long to keep log files before deleting them.
        /// </param>
        public CsvLogReaderWriter(string filePrefix, int logDaysKeep)
            : base(filePrefix, logDaysKeep)
        {
            // The mutex must exist before any write, since WriteLogEntryBase waits on it.
            Initialise();
        }

        /// <summary>
        /// Creates an instance of <see cref="CsvLogReaderWriter"/>.
        /// </summary>
        /// <param name="fileDirectory">Log file directory informaion.</param>
        /// <param name="filePrefix">Log file name prefix.</param>
        /// <param name="logDaysKeep">
        /// How long to keep log files before deleting them.
        /// </param>
        public CsvLogReaderWriter(DirectoryInfo fileDirectory, string filePrefix, int logDaysKeep)
            : base(fileDirectory, filePrefix, logDaysKeep)
        {
            Initialise();
        }

        #endregion

        #region Overrides

        public override void Dispose()
        {
            // DisposeWatcher nulls the holder, so reads after disposal return empty rather than
            // touching a cleared list.
            DisposeWatcher();

            base.Dispose();
        }

        #endregion

        #region Public methods

        public IEnumerable<ILogEntry> ReadLog()
        {
            // A null search means no filter.
            return ReadLogSearch(null);
        }

        public IEnumerable<ILogEntry> ReadLogSearch(string search)
        {
            IEnumerable<ILogEntry> logEntries = Enumerable.Empty<ILogEntry>();

            _WatcherMutex.WaitOne();
            try
            {
                if (_CsvLogHolder != null)
                {
                    // The result is a copy: the watcher thread adds to the shared list as the file grows.
                    lock (_CsvLogHolder)
                    {
                        // An empty search copies the whole list; otherwise LogContains filters it,
                        // so "warn" matches any entry whose severity is Warning.
                        logEntries = (string.IsNullOrEmpty(search) ? _CsvLogHolder : _CsvLogHolder.Where(log => LogContains(log, search))).ToList();
                    }
                }
            }
            finally
            {
                _WatcherMutex.ReleaseMutex();
            }

            return logEntries;
        }

        public int LogCount()
        {
            return LogCountSearch(null);
        }

        public int LogCountSearch(string search)
        {
            int logCount = 0;

            _WatcherMutex.WaitOne();
            try
            {
                if (_CsvLogHolder != null)
                {
                    lock (_CsvLogHolder)
                    {
                        // Counted under the same mutex and lock as reads, so a count matches what
                        // a read at that moment returns.
                        logCount = string.IsNullOrEmpty(search) ? _CsvLogHolder.Count : _CsvLogHolder.Count(log => LogContains(log, search));
                    }
                }
            }
            finally
            {
                _WatcherMutex.ReleaseMutex();
            }

            return logCount;
        }

        public int FileLogCount(string fileName)
        {
            return FileLogCountSearch(fileName, null);
        }

        public int FileLogCountSearch(string fileName, string search)
        {
            // "Today" is the UTC date, formatted yyyyMMdd into the same path the writer builds.
            string filePath = CreateFilePath(DateTime.UtcNow);
            // Only an exact path, ignoring case, uses the in-memory list; the same file named by
            // another path string is read from disk.
            if (string.Compare(fileName, filePath, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // Moves the watcher to today's file under the mutex, as the writer does, only when
                // it follows another file, so the entries it holds are kept.
                _WatcherMutex.WaitOne();
                try
                {
                    if (!string.Equals(_FilePath, filePath))
                    {
                        SetLogWatcher(filePath);
                        _FilePath = filePath;
                    }
                }
                finally
                {
                    _WatcherMutex.ReleaseMutex();
                }

                return LogCountSearch(search);
            }

            // FileMode.Open throws FileNotFoundException when the file is absent.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (CsvStreamLogReader csvStreamLogReader = new CsvStreamLogReader(fileStream))
                {
                    // The count is computed before the reader and stream are disposed.
                    return csvStreamLogReader.LogCountSearch(search);
                }
            }
        }

        public int FileLogCount(DateTime date)
        {
            return FileLogCountSearch(date, null);
        }

        public int FileLogCountSearch(DateTime date, string search)
        {
            string filePath = CreateFilePath(date);

            return FileLogCountSearch(filePath, search);
        }

        public IEnumerable<ILogEntry> ReadLog(int skip, int take)
        {
            IEnumerable<ILogEntry> logEntries = ReadLog();
            // Paging runs on the full copy: skip 10, take 5 yields entries 11 to 15.
            logEntries = logEntries.Skip(skip).Take(take);

            return logEntries;
        }

        public IEnumerable<ILogEntry> ReadLogSearch(string search, int skip, int take)
        {
            IEnumerable<ILogEntry> logEntries = Enumerable.Empty<ILogEntry>();

            _WatcherMutex.WaitOne();
            try
            {
                if (_CsvLogHolder != null)
                {
                    lock (_CsvLogHolder)
                    {
                        // Filtering and paging both run inside the lock; a null or empty search
                        // matches everything through LogContains.
                        logEntries = _CsvLogHolder.Where(log => LogContains(log, search)).Skip(skip).Take(take).ToList();
                    }
                }
            }
            finally
            {
                _WatcherMutex.ReleaseMutex();
            }

            return logEntries;
        }

        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search)
        {
            string filePath = CreateFilePath(date);

            return ReadLogSearch(filePath, search);
        }

        public IEnumerable<ILogEntry> ReadLog(string fileName, int skip, int take)
        {
            IEnumerable<ILogEntry> logEntries = ReadLog(fileName);
            logEntries = logEntries.Skip(skip).Take(take);

            return logEntries;
        }

        public IEnumerable<ILogEntry> ReadLogSearch(string fileName, string search, int skip, int take)
        {
            string filePath = CreateFilePath(DateTime.UtcNow);
            if (string.Compare(fileName, filePath, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return ReadLogSearch(search, skip, take);
            }

            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (CsvStreamLogReader csvStreamLogReader = new CsvStreamLogReader(fileStream))
                {
                    // ToArray gathers the entries before the reader and stream are disposed, so
                    // the result does not depend on them afterwards.
                    return csvStreamLogReader.ReadLogSearch(search, skip, take).ToArray();
                }
            }
        }

        public IEnumerable<ILogEntry> ReadLog(String fileName)
        {
            return ReadLogSearch(fileName, null);
        }

        public IEnumerable<ILogEntry> ReadLogSearch(String fileName, string search)
        {
            string filePath = CreateFilePath(DateTime.UtcNow);
            if (string.Compare(fileName, filePath, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return ReadLogSearch(search);
            }

            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (CsvStreamLogReader csvStreamLogReader = new CsvStreamLogReader(fileStream))
                {
                    // Same as above: the entries are gathered while the stream is still open.
                    return csvStreamLogReader.ReadLogSearch(search).ToArray();
                }
            }
        }

        public IEnumerable<ILogEntry> ReadLog(DateTime date)
        {
            string filePath = CreateFilePath(date);

            return ReadLog(filePath);
        }

        public IEnumerable<ILogEntry> ReadLog(DateTime date, int skip, int take)
        {
            IEnumerable<ILogEntry> logEntries = ReadLog(date);

            // The whole file is read first, then paged.
            return logEntries.Skip(skip).Take(take);
        }

        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search, int skip, int take)
        {
            string filePath = CreateFilePath(date);

            return ReadLogSearch(filePath, search, skip, take);
        }

        public Stream DownloadLogFile(DateTime date)
        {
            // Dates come from file names that parse as yyyyMMdd once the prefix and extension are
            // stripped. Contains compares whole DateTime values, so a date with a nonzero time of
            // day is reported as not found.
            IEnumerable<DateTime> availableLogFileDates = GetAvailableLogFileDates().ToList();
            if (!availableLogFileDates.Contains(date))
            {
                throw new FileNotFoundException(string.Format(LogWriterResources.RequestedLogFileNotExistsTemplate, date.ToShortDateString()));
            }

            string filePath = CreateFilePath(date);
            // The caller owns the returned stream and must dispose it.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

            return fileStream;
        }

        #endregion

        #region Private methods

        private static bool LogContains(ILogEntry log, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return true;
            }

            // Severity is matched by its enum name through ToString.
            return LogItemContains(log.LogEntryMessage, search) || 
                   LogItemContains(log.LogEntrySource, search) || 
                   LogItemContains(log.LogEntryModule, search) || 
                   LogItemContains(log.LogEntrySeverity.ToString(), search);
        }

        private static bool LogItemContains(string item, string search)
        {
            // Case-insensitive substring match: "ERR" matches "error".
            return item.IndexOf(search, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        private void Initialise()
        {
            // An unnamed mutex, so it guards this instance only.
            _WatcherMutex = new Mutex();
        }

        private void DisposeWatcher()
        {
            if (_CsvLogHolder != null)
            {
                _CsvLogHolder.Dispose();
            }

            if (_CsvFileLogWatcher != null)
            {
                _CsvFileLogWatcher.Dispose();
            }

            // Nulling the fields lets readers see "no holder" instead of a cleared list.
            _CsvLogHolder = null;
            _CsvFileLogWatcher = null;
        }

        protected override void WriteLogEntryBase(ILogEntry logEntry, string filePath)
        {
            // The line is appended before the watcher is checked. The "started" entry that
            // FileLogWriterBase writes into each new file also passes through here, so the watcher
            // moves on that first line.
            base.WriteLogEntryBase(logEntry, filePath);

            _WatcherMutex.WaitOne();
            try
            {
                // With _FilePath null on the first write, a watcher is always created.
                if (!string.Equals(_FilePath, filePath))
                {
                    SetLogWatcher(filePath);
                    _FilePath = filePath;
                }
            }
            finally
            {
                _WatcherMutex.ReleaseMutex();
            }
        }

        private void SetLogWatcher(string filePath)
        {
            // Entries from the previous file are dropped; the new holder starts empty and is
            // filled by the new watcher.
            DisposeWatcher();

            _CsvLogHolder = new CsvLogHolder();
            _CsvFileLogWatcher = new CsvFileLogWatcher(filePath, _CsvLogHolder);
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Shared between the watcher, which calls AddLogEntries, and the readers; both sides lock
        /// on this instance.
        /// </summary>
        private class CsvLogHolder : List<ILogEntry>, ILogViewer
        {
            #region Public methods

            public void Dispose()
            {
                // Dispose only empties the list.
                Clear();
            }

            #endregion

            #region Implicit Interface Implementations

            #region ILogViewer Implementations

            public void AddLogEntries(IEnumerable<ILogEntry> entries)
            {
                lock (this)
                {
                    // AddRange runs under the same lock the readers take, so a read never sees a
                    // half-added batch.
                    base.AddRange(entries);
                }
            }

            #endregion

            #endregion
        }

        #endregion
    }
}
