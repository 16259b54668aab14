namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Global configuration constant control.
    /// </summary>
    public static class LockerConstants
    {
        /// <summary>
        /// The sequence string that a consumer should see.
        /// </summary>
        public const string SequenceStrDisplaySeparator = "<br/>";

        /// <summary>
        /// The actual sequence string used within the engine.
        /// </summary>
        public const string SequenceStrRealSeparator = "::";

        /// <summary>
        /// Configures what a consumer sees to convert the internal engine separator.
        /// </summary>
        public const string SequenceStrRealForDisplaySeparator = "**";
    }
}
