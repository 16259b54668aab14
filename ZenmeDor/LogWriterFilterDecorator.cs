/*
 * Wraps one writer and forwards an entry only when the filter's IncludeItem returns true; excluded
 * entries are dropped without any signal.
 */
namespace ZenmeDor
{
    using System;

    public class LogWriterFilterDecorator : ILogWriter
    {
        private readonly ILogWriter _DecoratedWriter;

        private readonly IFilter<ILogEntry> _LogEntryFilter;

        public LogWriterFilterDecorator(ILogWriter decoratedWriter, IFilter<ILogEntry> logEntryFilter)
        {
            if (decoratedWriter == null) throw new ArgumentNullException("decoratedWriter");
            if (logEntryFilter == null) throw new ArgumentNullException("logEntryFilter");

            _DecoratedWriter = decoratedWriter;
            _LogEntryFilter = logEntryFilter;
        }

        public void WriteLogEntry(ILogEntry logEntry)
        {
            if (_LogEntryFilter.IncludeItem(logEntry))
            {
                _DecoratedWriter.WriteLogEntry(logEntry);
            }
        }

        /// <summary>
        /// Disposal reaches only the wrapped writer, so stacked decorators pass Dispose down the
        /// chain.
        /// </summary>
        public void Dispose()
        {
            _DecoratedWriter.Dispose();
        }
    }
}
