/*
 * Byte-sized flag mask of severities; All sets all four bits, while MinimumSeverity keeps only
 * Error and Critical.
 */
using System;

namespace ZenmeDor
{
    [Flags]
    public enum SeverityBitwise : byte
    {
        None = 0,
        Information = 1,
        Warning = 2,
        Error = 4,
        Critical = 8,
        All = None | Information | Warning | Error | Critical,
        NoSeverity = None,
        MinimumSeverity = Error | Critical
    }
}
