using System;

namespace ZenmeDor
{
    /// <summary>
    /// Logging mechanism to write to the standard console.
    /// </summary>
    public class ConsoleLogWriter : StringLogWriter
    {
        #region Protected methods

        /// <summary>
        /// Writes a log to the standard console.
        /// </summary>
        /// <param name="logEntryString">string to write.</param>        
        protected override void WriteLogEntryString(string logEntryString)
        {
            // Each entry goes on its own console line.
            Console.WriteLine(logEntryString);
        }

        #endregion
    }
}
