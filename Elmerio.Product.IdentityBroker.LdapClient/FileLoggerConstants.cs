namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Some common constants.
    /// </summary>
    public static class FileLoggerConstants
    {
        /// <summary>
        /// Log file name pattern.
        /// </summary>
        public const string LogFileNameFormatTemplate = "{0}-{1}";

        /// <summary>
        /// Date format.
        /// </summary>
        public const string DateFormatString = "yyyy-MM-dd";

        /// <summary>
        /// Log entry format.
        /// </summary>
        public const string LogEntryFormat = "{0:u} | {1}";
    }
}
