namespace ZenmeDor
{
    /// <summary>
    /// Each severity is the single bit of its <see cref="SeverityBitwise"/> flag, so a filter mask
    /// is matched through the helper casts; the other names are aliases of those severities.
    /// </summary>
    public enum SeverityType : byte
    {
        Information = 1,
        Warning = 2,
        Error = 4,
        Critical = 8,
        Informational = Information,
        Failure = Error,
        High = Critical,
        Fatal = Critical
    }
}
