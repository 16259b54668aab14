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
        Minimal = 4
    }
}
