namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing Factory Attribute Base
    /// </summary>
    public class ExpiryTimingAttributeBase : TimingAttributeBase
    {
        /// <summary>
        /// Expires
        /// </summary>
        public const string ExpiresAttributeName = "expires";
        /// <summary>
        /// Expiry
        /// </summary>
        public const string ExpiryElementName = "Expiry";
    }
}
