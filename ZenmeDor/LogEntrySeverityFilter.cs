using System;

namespace ZenmeDor
{
    /// <summary>
    /// Defines the entities that are created from the application configuration files.
    /// </summary>
    public class LogEntrySeverityFilter : ILogEntryFilter
    {
        /// <summary>
        /// Mask of the severities this filter lets through.
        /// </summary>
        readonly SeverityBitwise _SeverityMask;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntrySeverityFilter"/> class.
        /// </summary>
        /// <param name="severityMask">The severities that are to be filtered.</param>
        public LogEntrySeverityFilter(SeverityBitwise severityMask)
        {
            _SeverityMask = severityMask;
        }

        /// <summary>
        /// Includes the specified item in the invocation list.
        /// </summary>
        /// <param name="item">Returns <c>true</c> if the item is to be included.</param>
        /// <returns><c>true</c> if the item is to be included.</returns>
        public bool IncludeItem(ILogEntry item)
        {
            // A null entry throws instead of being dropped, so callers must not pass nulls through
            // the filter.
            if (item == null)
                throw new ArgumentNullException("item");

            // The entry is included only when the mask marks its severity as checked, for example
            // when the configuration's severity list names it.
            return SeverityHelper.IsChecked(_SeverityMask, item.LogEntrySeverity);
        }
    }
}
