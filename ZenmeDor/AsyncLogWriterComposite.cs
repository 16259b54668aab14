using System;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a composite <see cref="ILogWriter"/> allowing multiple
    /// <see cref="ILogWriter"/> implementations to be used.
    /// All committed logs will be stored in a queue where they'll then be
    /// delegated to the handling <see cref="LogWriterThreadsafeCollection"/>
    /// </summary>
    /// <remarks>
    /// This class will allow logs to be submitted on the calling thread, but handled on a different thread.
    /// </remarks>
    public sealed class AsyncLogWriterComposite : LogWriterThreadsafeCollection, ILogWriterComposite
    {
        #region Private Constants

        /// <summary>
        /// Milliseconds the listener thread sleeps after draining the queue before it checks again.
        /// </summary>
        private const int DefaultPollingInterval = 100;

        #endregion

        #region Private Fields

        private readonly LogEntryQueue _LogEntryQueue;
        private readonly int _PollingInterval;
        /// <summary>
        /// Volatile so the listener thread sees a Stop or Dispose from another thread and leaves
        /// its loop.
        /// </summary>
        private volatile bool _Started;
        private Thread _ListenerThread;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Creates an instance of <see cref="AsyncLogWriterComposite"/>.
        /// </summary>
        public AsyncLogWriterComposite()
            : this(DefaultPollingInterval)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="AsyncLogWriterComposite"/>.
        /// </summary>
        /// <param name="pollingInterval"></param>
        public AsyncLogWriterComposite(int pollingInterval)
        {
            _Started = false;
            _LogEntryQueue = new LogEntryQueue();
            _PollingInterval = pollingInterval;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Stated as true if this instance has started listening for log entires, otherwise false.
        /// </summary>
        public bool Started
        {
            get { return _Started; }
        }

        #endregion

        #region Implicit Interface Implementations

        #region ILogWriter Implementations

        /// <summary>
        /// Pushes a <see cref="ILogEntry"/> into the internal cached queue.
        /// </summary>
        /// <param name="logEntry"><see cref="ILogEntry"/> to write.</param>
        public void WriteLogEntry(ILogEntry logEntry)
        {
            // Only enqueues; nothing is written until Start has been called and the listener
            // thread drains the queue.
            _LogEntryQueue.Push(logEntry);
        }

        #endregion

        #endregion

        #region Explicit Interface Implementations

        #region IDisposable Implementations

        /// <summary>
        /// Explicit Dispose stops the listener thread; entries still queued at that point are never
        /// written.
        /// </summary>
        void IDisposable.Dispose()
        {
            Stop();
        }

        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// Calling this will dispose the instance and its underlying resources.
        /// </summary>
        public void Dispose()
        {
            // Clears the flag directly, so the listener thread exits after its current sleep, the
            // same as Stop.
            _Started = false;
        }

        /// <summary>
        /// Starts processing the listening queue.
        /// </summary>
        public void Start()
        {
            // A second Start would spawn a second listener pulling from the same queue, so
            // repeated calls are ignored.
            if (_Started)
            {
                return;
            }

            // Wait for a listener from an earlier Start to leave its loop before starting another.
            Thread previousThread = _ListenerThread;
            if (previousThread != null && previousThread != Thread.CurrentThread)
            {
                previousThread.Join();
            }

            _Started = true;

            // The thread is created as a foreground thread, so it keeps the process alive until
            // Stop or Dispose is called.
            var listenerThreadDelegate = new ThreadStart(ListenerThread);
            var thread = new Thread(listenerThreadDelegate);
            _ListenerThread = thread;
            thread.Start();
        }

        /// <summary>
        /// Stops processing the listening queue.
        /// </summary>
        public void Stop()
        {
            if (!_Started)
            {
                return;
            }

            // Only signals the listener; it finishes any entry in progress and sleeps once more
            // before exiting.
            _Started = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Used to facilitate threading.
        /// </summary>
        private void ListenerThread()
        {
            while (_Started)
            {
                // Checking the flag inside the inner loop lets Stop take effect between entries
                // even when the queue never empties.
                while (_Started && (_LogEntryQueue.Count > 0))
                {
                    ILogEntry logEntry = _LogEntryQueue.PullItem();

                    // Writers are copied to an array first so writers can be added or removed
                    // while this entry is being delivered.
                    ILogWriter[] serviceDelegates = new ILogWriter[Count];
                    CopyTo(serviceDelegates, 0);

                    foreach (ILogWriter serviceDelegate in serviceDelegates)
                    {
                        // An exception from one writer is caught here, so the listener thread keeps
                        // running and the writers after it still receive the entry.
                        try
                        {
                            serviceDelegate.WriteLogEntry(logEntry);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // The listener sleeps even when the queue was non-empty, so new entries wait up to
                // one polling interval.
                Thread.Sleep(_PollingInterval);
            }
        }

        #endregion

        #region Private classes

        /// <summary>
        /// Represents a threadsafe <see cref="ILogEntry"/> object queue.
        /// </summary>
        private class LogEntryQueue : ThreadsafeObjectQueue<ILogEntry>
        {
        }

        #endregion
    }
}
