namespace ZenmeDor
{
    /// <summary>
    /// These are plain numbers, not single bits, so they are matched bitwise only through the
    /// helper casts.
    /// </summary>
    public enum SeverityType : byte
    {
        Information = 1,
        Warning = 2,
        Error = 3
    }
}
