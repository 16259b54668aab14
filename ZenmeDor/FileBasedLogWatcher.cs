/*
 * Follows a growing log file and forwards only newly appended text to an ILogViewer. The
 * constructor reads the file once from offset zero, then a FileSystemWatcher on the file's
 * directory, filtered to its name, calls the same read on each Changed event. Each read seeks to
 * the saved byte offset, reads to the end, re-encodes the text as UTF-8 bytes and hands them to
 * the subclass's GetEntriesFromBytes, whose entries go to the viewer. A mutex keeps reads from
 * overlapping on the shared offset.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Threading;
    using FileWatcher = System.IO.FileSystemWatcher;

    public abstract class FileBasedLogWatcher : IDisposable
    {
        private readonly Mutex _FileChangeLock;
        private readonly string _FileName;
        private readonly FileWatcher _FileWatcher;
        /// <summary>
        /// Byte offset in the log file where the next read starts; advanced only when a read
        /// returns text.
        /// </summary>
        private long _LastPosition;
        private ILogViewer _Viewer;

        protected FileBasedLogWatcher(string fileName, ILogViewer logViewer)
        {
            if (logViewer == null) throw new ArgumentNullException("logViewer");
            if (fileName == null) throw new ArgumentNullException("fileName");

            this._Viewer = logViewer;
            this._FileName = fileName;
            this._LastPosition = 0;
            this._FileChangeLock = new Mutex();

            // This runs before the watcher exists and before any derived constructor body, so
            // GetEntriesFromBytes must not rely on fields the subclass sets in its constructor.
            this.ReadFileLines();

            var directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            var filename = Path.GetFileName(fileName);

            this._FileWatcher = new FileSystemWatcher(directory) {Filter = filename};
            this._FileWatcher.Changed += this.FileWatcherChanged;
            // Changed events arrive on thread-pool threads, which is why ReadFileLines takes the
            // mutex.
            this._FileWatcher.EnableRaisingEvents = true;
        }

        public void Dispose()
        {
            // Stops further change events before dropping the viewer reference.
            this._FileWatcher.EnableRaisingEvents = false;
            this._Viewer = null;
        }

        private void ReadFileLines()
        {
            // A change event arriving while a read is running waits for it, then reads on from the
            // saved offset.
            if (this._FileChangeLock.WaitOne())
            {
                try
                {
                    using (Stream memoryStream = new MemoryStream())
                    {
                        using (TextWriter tempOut = new StreamWriter(memoryStream, Encoding.UTF8))
                        {
                            // FileShare.ReadWrite lets the file be opened while the logging
                            // process still holds it open for writing.
                            using (var logFileStream = new FileStream(this._FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                using (TextReader logReader = new StreamReader(logFileStream))
                                {
                                    // Set the position of the file to the previous position
                                    logFileStream.Position = this._LastPosition;

                                    var logText = logReader.ReadToEnd();
                                    if (!string.IsNullOrEmpty(logText))
                                    {
                                        // Save the current position of the file after reading
                                        this._LastPosition = logFileStream.Position;
                                        tempOut.Write(logText);
                                    }
                                }
                            }

                            // Closing the writer flushes the UTF-8 text into memoryStream; ToArray
                            // still works on a closed MemoryStream.
                            tempOut.Close();
                            memoryStream.Close();

                            var bytes = ((MemoryStream) memoryStream).ToArray();
                            if (bytes.Length > 0)
                            {
                                var entries = this.GetEntriesFromBytes(bytes);
                                this._Viewer.AddLogEntries(entries);
                            }
                        }
                    }
                }
                finally
                {
                    // Released in finally on the thread that acquired it, as Mutex ownership
                    // requires, so an exception from the subclass or viewer does not block later
                    // reads.
                    this._FileChangeLock.ReleaseMutex();
                }
            }
        }

        private void FileWatcherChanged(object sender, FileSystemEventArgs e)
        {
            this.ReadFileLines();
        }

        /// <summary>
        ///     Implement to return log lines from the specified bytes
        /// </summary>
        /// <param name="p">The bytes to read from</param>
        /// <returns>A <see cref="LogEntry" /> collection</returns>
        protected abstract IEnumerable<ILogEntry> GetEntriesFromBytes(byte[] p);
    }
}
