namespace ZenmeDor
{
    /// <summary>
    /// Numbers rise from the most detailed level (1) to the least detailed (4).
    /// </summary>
    public enum LoggingLevel
    {
        Diagnostic = 1,
        Verbose = 2,
        Normal = 3,
        Minimal = 4,

        // Other names callers use, each a level of its own so that it is written and read back
        // under its own name.
        All = 5,
        Debug = 6,
        Full = 7,
        Comprehensive = 8,
        Information = 9,
        Info = 10,
        Message = 11,
        Operational = 12,
        General = 13,
        Standard = 14,
        Recommended = 15,
        Medium = 16,
        Warning = 17,
        Error = 18,
        Critical = 19,
        Fatal = 20
    }
}
