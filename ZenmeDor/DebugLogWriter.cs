using System.Diagnostics;

namespace ZenmeDor
{
    /// <summary>
    /// Logging mechanism to write to the trace log. 
    /// </summary>
    public class DebugLogWriter : StringLogWriter
    {
        #region Protected methods

        /// <summary>
        /// Writes a log to the trace log.
        /// </summary>
        /// <param name="logEntryString">string to write.</param>        
        protected override void WriteLogEntryString(string logEntryString)
        {
#if DEBUG
            Debug.WriteLine(logEntryString);
#endif
        }

        #endregion
    }
}
