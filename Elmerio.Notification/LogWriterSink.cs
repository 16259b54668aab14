/*
 * Notification sink that hands the log entry of each log entry notification it receives to a log
 * writer, turning notifications back into ordinary log output.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    public class LogWriterSink : INotificationSink<ILogEntryNotification>
    {
        private readonly ILogWriter _LogWriter;

        public LogWriterSink(ILogWriter logWriter)
        {
            if (logWriter == null) throw new ArgumentNullException("logWriter");
            _LogWriter = logWriter;
        }

        public void Notify(ILogEntryNotification message)
        {
            // Null messages are ignored and never reach the writer.
            if (message != null)
            {
                _LogWriter.WriteLogEntry(message.GetLogEntry());
            }
        }
    }
}
