using System;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing Factory Attribute Base
    /// </summary>
    public class HourlyTimingAttributeBase : TimingAttributeBase
    {
        /// <summary>
        /// Name of the timing
        /// </summary>
        public const string HourlyTimingName = "Hourly";

        /// <summary>
        /// Offset
        /// </summary>
        protected const string OffsetAttributeName = "offset";

        /// <summary>
        /// Start Time
        /// </summary>
        protected const string StartTimeAttributeName = "startFrom";
    }
}
