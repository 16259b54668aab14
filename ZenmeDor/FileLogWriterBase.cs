using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZenmeDor
{
    /// <summary>
    /// Describes class that writes log entries in a file.
    /// </summary>
    public abstract class FileLogWriterBase : LogWriterBase
    {
        #region Private Constants

        private const string CompletedEvent = "completed";
        private const string DateFormat = "yyyyMMdd";
        private const string ExtensionSeparator = ".";
        private const string FileEventLogMessageTemplate = "Log file {0}.";
        private const string FileUnableToDeleteOldFileMessageTemplate = "Unable to remove old log file {3} due to {0}.{2}{2}Full details:{2}{2}{1}";
        private const string FileUnableToDeleteOldFilesMessageTemplate = "Unable to remove old log files due to {0}.{2}{2}Full details:{2}{2}{1}";
        private const string LoggingEngine = "Logging Engine";
        private const string StartedEvent = "started";

        #endregion

        #region Private Readonly fields

        private readonly string _FileExtension;

        #endregion

        #region Private Fields

        private DateTime _LogDate;

        #endregion

        #region Protected Constructors

        /// <summary>
        /// Creates an instance of <see cref="FileLogWriterBase"/>.
        /// </summary>
        /// <param name="filePrefix"></param>
        /// <param name="fileExtension"></param>
        /// <param name="logDaysKeep"></param>
        protected FileLogWriterBase(string filePrefix, string fileExtension, int logDaysKeep)
            : this(new DirectoryInfo(Environment.CurrentDirectory), filePrefix, fileExtension, logDaysKeep)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="FileLogWriterBase"/>.
        /// </summary>
        /// <param name="fileDirectory"></param>
        /// <param name="filePrefix"></param>
        /// <param name="fileExtension"></param>
        /// <param name="logDaysKeep"></param>
        protected FileLogWriterBase(DirectoryInfo fileDirectory, string filePrefix, string fileExtension, int logDaysKeep)
        {
            FileDirectory = fileDirectory;
            FilePrefix = filePrefix;
            LogDaysKeep = logDaysKeep;
            _FileExtension = fileExtension;
            // MinValue means no entry has been written yet; the first entry sets the real date.
            _LogDate = DateTime.MinValue;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Describes the directory where the log is located.
        /// </summary>
        protected DirectoryInfo FileDirectory
        {
            get; private set;
        }

        #endregion

        #region Public Fields

        /// <summary>
        /// Log file name prefix.
        /// </summary>
        public string FilePrefix;

        /// <summary>
        /// How long to keep log files before deleting them.
        /// </summary>
        public int LogDaysKeep;
        
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Writes the log to the file.
        /// </summary>
        /// <param name="logEntry">
        /// <see cref="ILogEntry"/> containing the log entry to be written.
        /// </param>
        protected sealed override void WriteLogEntryBase(ILogEntry logEntry)
        {
            if (logEntry == null)
            {
                throw new ArgumentNullException("logEntry");
            }

            // The directory is checked on every write, so one that is deleted while running is
            // created again.
            if (!FileDirectory.Exists)
            {
                FileDirectory.Create();
            }

            string currentFilePath = CreateCurrentFilePath();

            // Files are named by the entry's own timestamp date, not the clock, so an out-of-order
            // entry can make the writer switch files.
            DateTime logDate = logEntry.Timestamp.Date;
            // On the first write only a "started" marker goes to the new file; no old files are
            // pruned.
            if (_LogDate == DateTime.MinValue)
            {
                _LogDate = logDate;

                currentFilePath = CreateCurrentFilePath();
                WriteLogEntryBase(CreateStartLogEntry(), currentFilePath);
            }
            // On a date change, the old file gets a "completed" marker and the new file a
            // "started" marker, then old files are pruned.
            if (_LogDate != logDate)
            {
                WriteLogEntryBase(CreateEndLogEntry(), currentFilePath);
                _LogDate = logDate;

                currentFilePath = CreateCurrentFilePath();
                WriteLogEntryBase(CreateStartLogEntry(), currentFilePath);

                // Pruning happens only on a date change, never at startup.
                RemoveOldEntries();
            }

            WriteLogEntryBase(logEntry, currentFilePath);
        }

        /// <summary>
        /// Removes old log entries.
        /// </summary>
        private void RemoveOldEntries()
        {
            // A zero or negative value keeps every file.
            if (LogDaysKeep > 0)
            {
                try
                {
                    FileInfo[] fileList = GetAvailableLogFiles();
                    // For example, with a log date of 10th and 7 days, files dated before the 3rd
                    // are deleted.
                    DateTime removeDate = _LogDate.AddDays(-LogDaysKeep);

                    foreach (FileInfo file in fileList)
                    {
                        try
                        {
                            DateTime? fileDate = FileToDateTime(file);

                            // Files whose names do not parse as dates are judged by their last
                            // write time instead.
                            if ((fileDate ?? file.LastWriteTime) < removeDate)
                            {
                                file.Delete();
                            }
                        }
                        catch (System.Security.SecurityException e)
                        {
                            // The warning goes through the same file path, so a write that fails
                            // here escapes this method.
                            WriteLogEntryBase(CreateUnableToRemoveOldLogFileLogEntry(e, file));
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            WriteLogEntryBase(CreateUnableToRemoveOldLogFileLogEntry(e, file));
                        }
                        catch (PathTooLongException e)
                        {
                            WriteLogEntryBase(CreateUnableToRemoveOldLogFileLogEntry(e, file));
                        }
                    }
                }
                catch (UnauthorizedAccessException e)
                {
                    WriteLogEntryBase(CreateUnableToRemoveOldLogFilesLogEntry(e));
                }
                catch (PathTooLongException e)
                {
                    WriteLogEntryBase(CreateUnableToRemoveOldLogFilesLogEntry(e));
                }
                catch (DirectoryNotFoundException e)
                {
                    WriteLogEntryBase(CreateUnableToRemoveOldLogFilesLogEntry(e));
                }
            }
        }

        /// <summary>
        /// Retrieve a list of log dates for logs currently in the system.
        /// </summary>
        /// <returns>List of log dates.</returns>
        public System.Collections.Generic.IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            FileInfo[] fileList = GetAvailableLogFiles();
            // Matching files whose names do not parse as dates are left out of the list.
            return fileList.Select(FileToDateTime).Where(date => date != null).Select(date => date.Value);
        }

        /// <summary>
        /// Converts a file name to a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="fileName">The file name to convert.</param>
        /// <returns>
        /// A <see cref="DateTime"/> if possible.
        /// Otherwise null.
        /// </returns>
        private DateTime? FileToDateTime(FileInfo fileName)
        {
            DateTime? result = null;
            // The prefix and extension are removed as strings, so file "appl20240101.csv" with
            // prefix "app" leaves "l20240101", which fails to parse.
            string s = fileName.Name.TrimStart(FilePrefix).TrimEnd(_FileExtension).TrimEnd(ExtensionSeparator);
            try
            {
                // Parse failures are swallowed and give null.
                result = DateTime.ParseExact(s, DateFormat, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Retrieve log files currently in the system.
        /// </summary>
        /// <returns>List of log files.</returns>
        public FileInfo[] GetAvailableLogFiles()
        {
            if (!FileDirectory.Exists)
            {
                FileDirectory.Create();
            }

            // The search pattern is prefix, wildcard, ".", extension, for example "app*.csv".
            return FileDirectory.GetFiles(String.Concat(FilePrefix, "*", ExtensionSeparator, _FileExtension));
        }

        /// <summary>
        /// Describes unable to remove old log file log entry creation.
        /// </summary>
        /// <param name="ex">Exception raised in failed creation.</param>
        /// <param name="fileName">Old log file name.</param>
        /// <returns>Log entry to be written to log.</returns>
        private static ILogEntry CreateUnableToRemoveOldLogFileLogEntry(Exception ex, FileInfo fileName)
        {
            return new LogEntry(DateTime.UtcNow, LoggingEngine, LoggingEngine, SeverityType.Warning, String.Format(FileUnableToDeleteOldFileMessageTemplate, ex.Message, ex, Environment.NewLine, fileName), LoggingLevel.Warning);
        }

        /// <summary>
        /// Describes unable to remove old logs log entry creation.
        /// </summary>
        /// <param name="ex">Exception raised in failed creation.</param>
        /// <returns>Log entry to be written to log.</returns>
        private static ILogEntry CreateUnableToRemoveOldLogFilesLogEntry(Exception ex)
        {
            return new LogEntry(DateTime.UtcNow, LoggingEngine, LoggingEngine, SeverityType.Warning, String.Format(FileUnableToDeleteOldFilesMessageTemplate, ex.Message, ex, Environment.NewLine), LoggingLevel.Warning);
        }

        /// <summary>
        /// Describe completed log file creation.
        /// </summary>
        /// <returns>Log entry to be written to log.</returns>
        private static ILogEntry CreateEndLogEntry()
        {
            return CreateFileEventLogEntry(CompletedEvent);
        }

        /// <summary>
        /// Describes started log file.
        /// </summary>
        /// <returns>Log entry to be written to log.</returns>
        private static ILogEntry CreateStartLogEntry()
        {
            return CreateFileEventLogEntry(StartedEvent);
        }

        /// <summary>
        /// Creates a <see cref="LogEntry"/> to describe relevent log event.
        /// </summary>
        /// <param name="logEvent">The type of log event.</param>
        /// <returns>An instance of <see cref="LogEntry"/> initialised with the supplied parameter.</returns>
        private static LogEntry CreateFileEventLogEntry(string logEvent)
        {
            return new LogEntry(DateTime.UtcNow, LoggingEngine, LoggingEngine, SeverityType.Information, String.Format(FileEventLogMessageTemplate, logEvent), LoggingLevel.Warning);
        }

        /// <summary>
        /// Creates a full file name.
        /// </summary>
        /// <param name="date"><see cref="DateTime"/> to base the file on.</param>
        /// <returns>Full file path.</returns>
        public string CreateFilePath(DateTime date)
        {
            // For example prefix "app" on a date of 5 March 2024 gives "app20240305.csv" in the
            // log directory.
            return Path.Combine(FileDirectory.FullName, String.Concat(FilePrefix, date.ToString(DateFormat), ExtensionSeparator, _FileExtension));
        }

        /// <summary>
        /// Creates the current log file name based on the current date.
        /// </summary>
        /// <returns>The full file name.</returns>
        private string CreateCurrentFilePath()
        {
            return CreateFilePath(_LogDate);
        }

        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Defines a mechanism for writing a <see cref="ILogEntry"/> to a file.
        /// </summary>
        /// <param name="logEntry"><see cref="ILogEntry"/> to be written to log.</param>
        /// <param name="filePath">File path to log to.</param>
        protected abstract void WriteLogEntryBase(ILogEntry logEntry, string filePath);

        #endregion
    }
}
