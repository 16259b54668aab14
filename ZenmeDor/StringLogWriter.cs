namespace ZenmeDor
{
    /// <summary>
    /// Converts the <see cref="ILogEntry"/> to a String.
    /// </summary>
    public abstract class StringLogWriter : LogWriterBase
    {
        #region Protected Methods

        /// <summary>
        /// Converts the <see cref="ILogEntry"/> to a String, then calls <see cref="WriteLogEntryString"/>.
        /// </summary>
        /// <param name="logEntry"><see cref="ILogEntry"/> to write.</param>
        protected override void WriteLogEntryBase(ILogEntry logEntry)
        {
            // Null is rejected here before ToString is called on the entry.
            if (logEntry == null)
            {
                throw new System.ArgumentNullException("logEntry");
            }

            // The text format is whatever the concrete ILogEntry's ToString produces.
            string logEntryString = logEntry.ToString();

            WriteLogEntryString(logEntryString);
        }

        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Writes a String to the logging service.
        /// </summary>
        /// <param name="logEntryString">String to write.</param>
        protected abstract void WriteLogEntryString(string logEntryString);

        #endregion
    }
}
