using System.Collections.ObjectModel;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a threadsafe collection of <see cref="ILogWriter"/> entries.
    /// </summary>
    public class LogWriterThreadsafeCollection : ThreadsafeCollection<ILogWriter>, ILogWriterThreadsafeCollection
    {
        #region Public Constructors

        /// <summary>
        /// Constructs an instance of a <see cref="LogWriterThreadsafeCollection"/>.
        /// </summary>
        public LogWriterThreadsafeCollection()
            : base(new Collection<ILogWriter>())
        {
        }

        #endregion
    }
}
